-- Lua module brought by the expansion package exp.pkg.
return { expansion = true }
