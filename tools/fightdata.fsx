// Writes the four fight databases the client loads at the start (Unique.Constants: bin/skilldatabase.fight,
// bin/effectdatabase.fight, bin/gfxactiondatabase.fight, bin/audio/scenesfx.fight) with the first commit's own
// writers (LazyBinaryDataWriter with SkillEditorData/PassiveSkillEditorData/EffectDataList.WriteBinary,
// GFXActionBinaryWriter, SceneSFXBinaryWriter), from empty data: no skills, effects, GFX actions or scene sounds.
// From the repository root, after building the player: dotnet fsi tools/fightdata.fsx gamedata/com.lorderex.ff
#r "../player/bin/Debug/net10.0/Game.dll"
open System.IO
open System.Collections.Generic
open CALTAVIA.Fight

let folder = fsi.CommandLineArgs.[1]
let create (name: string) =
    let path = Path.Combine(folder, name)
    Directory.CreateDirectory(Path.GetDirectoryName path) |> ignore
    File.Create path

do
    use w = new BinaryWriter(create "bin/skilldatabase.fight")
    LazyBinaryDataWriter.WriteBinary(w, Dictionary<int, SkillEditorData>(), fun w d -> SkillEditorData.WriteBinary(w, d))
    LazyBinaryDataWriter.WriteBinary(w, Dictionary<int, PassiveSkillEditorData>(), fun w d -> PassiveSkillEditorData.WriteBinary(w, d))
do
    use w = new BinaryWriter(create "bin/effectdatabase.fight")
    LazyBinaryDataWriter.WriteBinary(w, Dictionary<int, EffectDataList>(), fun w d -> EffectDataList.WriteBinary(w, d))
Unique.GFXActionBinaryWriter.ExportGFXActionDatabase(create "bin/gfxactiondatabase.fight", Unique.GFXActionDatabase())
Unique.Audio.SceneSFXBinaryWriter.ExportSceneSFXDataMap(create "bin/audio/scenesfx.fight", Unique.Audio.SceneSFXDataMap())
