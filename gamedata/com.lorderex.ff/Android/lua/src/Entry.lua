-- Stand-in for the game's Lua entry chunk (the game's scripts are not shipped): the Game table and
-- the one script class that LuaMan calls while loading (LuaMan.OnBundleLoaded), doing no more.

local classes = {
	["FF.NetworkMan"] = {
		-- the protocol entries the scripts define (ConfProtocol/ConfProtocolData); none here
		LoadProtocols = function() return {} end,
	},
}

Game = {}

function Game.SetEnvironment(platform, isEditor, isEditorInResource, roleKey, role) end

function Game.SetAppConfig(externalFolder, initDataFolder, locale, luaConfigFile, streamingAssetsPath, persistentDataPath) end

function Game.Init() end

function Game.Tick(deltaTime) end

-- a script class by name; nil for one not here (the C# callers then take their defaults)
function Game.GetClass(name)
	return classes[name]
end

-- no config tables are read in Lua: the loaded callback (a C# delegate) is called at once
function Game.LoadConfigs(onLoaded)
	onLoaded()
end
