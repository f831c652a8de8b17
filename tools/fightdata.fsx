// Writes the four fight databases the client loads at the start (Unique.Constants: bin/skilldatabase.fight,
// bin/effectdatabase.fight, bin/gfxactiondatabase.fight, bin/audio/scenesfx.fight) with the game's own
// writers (LazyBinaryDataWriter with SkillEditorData/PassiveSkillEditorData/EffectDataList.WriteBinary,
// GFXActionBinaryWriter, SceneSFXBinaryWriter), from the plain XML of fight/skilldatabase.xml and
// fight/effectdatabase.xml (read by SkillEditorData/PassiveSkillEditorData/EffectDataList.ReadXml, in the layout
// SkillEditorDataManager/EffectDataManager.WriteXml write), the effects' fight data ids given by SkillDataExporter as
// the skill fight data for the validation needs them; no GFX actions or scene sounds.
// From the repository root, after building the player: dotnet fsi tools/fightdata.fsx gamedata/com.lorderex.ff
#r "../player/bin/Debug/net10.0/Game.dll"
open System.IO
open System.Xml
open System.Collections.Generic
open CALTAVIA.Fight

let folder = fsi.CommandLineArgs.[1]
let create (name: string) =
    let path = Path.Combine(folder, name)
    Directory.CreateDirectory(Path.GetDirectoryName path) |> ignore
    File.Create path

// the elements named child of the database file's root, each read by its ReadXml and keyed by its id
let read (file: string) (child: string) (make: XmlElement -> 'T) (id: 'T -> int) =
    let doc = XmlDocument()
    doc.Load(Path.Combine(folder, "fight", file))
    let map = Dictionary<int, 'T>()
    for e in doc.DocumentElement.ChildNodes do
        match e with
        | :? XmlElement as e when e.Name = child -> let d = make e in map.Add(id d, d)
        | _ -> ()
    map

let skills = read "skilldatabase.xml" "SkillData" (fun e -> let d = SkillEditorData() in d.ReadXml e; d) (fun d -> d.ID)
let passives = read "skilldatabase.xml" "PassiveSkillData" (fun e -> let d = PassiveSkillEditorData() in d.ReadXml e; d) (fun d -> d.ID)
let effects = read "effectdatabase.xml" "EffectDataList" (fun e -> let d = EffectDataList() in d.ReadXml e; d) (fun d -> d.ID)

// The fight data ids the validation looks effects up by (EffectBaseFightData.ID, written first in each effect) are
// given by SkillDataExporter, over the skills table (its effect lists) and the editor data held by the managers.
let table = Path.Combine(Path.GetTempPath(), "fightdata-" + System.Guid.NewGuid().ToString("N"))
Directory.CreateDirectory table |> ignore
File.Copy(Path.Combine(folder, "config_override", "common", "config", "skills.xml"), Path.Combine(table, "skills.xml"))
CALTAVIA.ConfigSerializer.ResetStaticFields(typeof<CALTAVIA.Config>)
CALTAVIA.ConfigSerializer.ReadStaticFields(typeof<CALTAVIA.Config>, table, CALTAVIA.FFDataFormat.DATA_FORMAT_XML)

let writeEffects (effects: Dictionary<int, EffectDataList>) =
    use w = new BinaryWriter(create "bin/effectdatabase.fight")
    LazyBinaryDataWriter.WriteBinary(w, effects, fun w d -> EffectDataList.WriteBinary(w, d))
do
    use w = new BinaryWriter(create "bin/skilldatabase.fight")
    LazyBinaryDataWriter.WriteBinary(w, skills, fun w d -> SkillEditorData.WriteBinary(w, d))
    LazyBinaryDataWriter.WriteBinary(w, passives, fun w d -> PassiveSkillEditorData.WriteBinary(w, d))
writeEffects effects
// the databases as the game reads them, the ids given, the effect lists written again with their ids
EffectDataManager.Instance.ReadBinary(Path.GetFullPath(Path.Combine(folder, "bin/effectdatabase.fight")))
SkillEditorDataManager.Instance.ReadBinary(Path.GetFullPath(Path.Combine(folder, "bin/skilldatabase.fight")))
for id in Seq.append skills.Keys passives.Keys do SkillDataExporter.GetFightData id |> ignore
let exported = Dictionary<int, EffectDataList>()
for id in effects.Keys do exported.Add(id, EffectDataManager.Instance.GetEffectDataList id)
EffectDataManager.Instance.Dispose()
SkillEditorDataManager.Instance.Dispose()
writeEffects exported
Unique.GFXActionBinaryWriter.ExportGFXActionDatabase(create "bin/gfxactiondatabase.fight", Unique.GFXActionDatabase())
Unique.Audio.SceneSFXBinaryWriter.ExportSceneSFXDataMap(create "bin/audio/scenesfx.fight", Unique.Audio.SceneSFXDataMap())
