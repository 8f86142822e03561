-- Lua module brought by patch package 2 (version 1 to 2).
return { version = 2, package = "2" }
