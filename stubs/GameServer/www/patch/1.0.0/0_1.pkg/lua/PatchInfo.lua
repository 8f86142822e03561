-- Lua module brought by patch package 0_1 (the base of version 1).
return { version = 1, package = "0_1" }
