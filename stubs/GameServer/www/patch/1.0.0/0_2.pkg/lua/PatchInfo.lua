-- Lua module brought by patch package 0_2 (the base of version 2).
return { version = 2, package = "0_2" }
