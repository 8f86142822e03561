-- Main module of the stand-in game data (the game's own Lua is not part of this project). The
-- client runs it when it hands over to Lua (GameMain.loadMainLua): it prints its own line, calls a
-- few of the present bindings and reads the module that the patch packages bring.
local ok, patch = pcall(require, "PatchInfo")
local applied = ok and type(patch) == "table" and patch.version or "none"
print("[Main.lua] stand-in main module runs: release=" .. tostring(ToolUtils.isRelease())
  .. ", phone=" .. tostring(ToolUtils.isPhone())
  .. ", name by URL=" .. tostring(StringUtils.getNameByURL("https://127.0.0.1/lua/Main.lua"))
  .. ", patch=" .. tostring(applied))

function Main()
  print("[Main.lua] Main() called")
end
