/*
 * Defines a stage's configuration template. It holds scene, AI, cut-scene and movie references,
 * view limits, spawn points, camera and post-effect settings, weather choices and six lists of
 * placed units. GetList and SetList map each unit type to its list, and NormalMonster,
 * MonsterBirthPoint and MonsterGroupBirthPoint all share normalMonsterDatas. Lookup, visiting,
 * cloning and id allocation go through that mapping. ShallowClone shares references with the
 * source, and CloneList can then swap in deep copies one list at a time. GetWeather and
 * GetRandomIndicator make weighted random picks.
 */
namespace Metadata
{
    using CALTAVIA;
    using System;
    using System.Collections.Generic;
    using Unique;
    using UnityEngine;

    /// <summary>
    /// One weather choice for a stage. It is open between timeFrom and timeTo, and GetWeather picks
    /// it in proportion to its weight.
    /// </summary>
    [Serializable]
    public class WeatherMetadata
    {
        [RefID(dict=typeof(SceneDataTemplate))]
        public int scendId;
        /// <summary>
        /// Parsed with TimeSpan.Parse, so the text must be in a form that method accepts, such as
        /// "06:30". Other text throws FormatException when GetWeather runs.
        /// </summary>
        public string timeFrom;
        public string timeTo;
        /// <summary>
        /// Integer share of the draw in GetWeather.
        /// </summary>
        public int weight;
        [RefID(dict=typeof(Anim.Config.AnimTemplate))]
        public int[] animIds;
    }

    [Serializable]
    public class StageTemplate : Template, IDisplayInfoTemplate
    {
        /// <summary>
        /// GetDisplayInfo resolves this value through Locale when it is a known key.
        /// </summary>
        [LocaleAttribute("stage_{id}_name")]
        public string name;

        public StagePlayMode playMode = StagePlayMode.Normal;

        [RefID(dict=typeof(AITemplate))]
        public int AI;

        [RefID(dict=typeof(SceneDataTemplate))]
        public int sceneDataId;

        public WeatherMetadata[] weathers;

        public int viewPlayerRadius;
        public int viewPlayerCount;
        public int viewPlayerCount_medium;
        public int viewPlayerCount_low;
        public int viewFriendsCount;
        public int viewFriendsCount_medium;
        public int viewFriendsCount_low;
        public ViewPlayModeType viewPlayerMode;
        
        [Bundle]
        public string overrideSceneNavimesh;

        [RefID(dict=typeof(Anim.Config.AnimTemplate))]
        public int cutSceneAnimIDAtStart;
        [RefID(dict=typeof(Anim.Config.AnimTemplate))]
        public int cutSceneAnimIDAfterSuccess;

        [Bundle]
        public string moviePathAtStart;
        [Bundle]
        public string moviePathAfterSuccess;

        public string footStepEventName = string.Empty;
        public FFVector3 endAnimPostion;
        public FFVector3 endAnimRotation;

        /// <summary>
        /// Created with the template, so a new StageTemplate never starts with this field null.
        /// </summary>
        [Optional]
        public PlayModeParamsMetadata playModeMeta = new PlayModeParamsMetadata();

        public bool overrideHeroHeight;
        public float heroHeight;

        public List<List<int>> autoAttackMonsterOrder;

        [RefID(dict=typeof(StageAchievementTemplate))]
        public int[] missions;

        [RefID(dict=typeof(StageTemplate))]
        public int mainCityStageID;
        public FFVector3 positionInMainCity;
        public PlayerBirthPointMetadata[] BackSeatBirthPoints;
        public PlayerBirthPointMetadata FriendBirthPoint;

        public StageAudioMetadata AudioData = new StageAudioMetadata();
        /// <summary>
        /// Starts with one default-constructed birth point, so a new template always has a player
        /// spawn slot.
        /// </summary>
        public PlayerBirthPointMetadata[] PlayerBirthPoints = new PlayerBirthPointMetadata[]{ new PlayerBirthPointMetadata() };
        public bool UseRandomBirthArea = false;
        public bool ignoreRotationOffset = false;
        public PlayerBirthAreaMetadata[] PlayerBirthAreas; 

        public bool UseWeightCameraFocus = true;
        public CameraMetadata CameraData = new CameraMetadata();
        
        public PlayerBirthPointMetadata WorldBossBirthPoint;

        public PlayerBirthPointMetadata[] AttackerBirthPoints;
        public PlayerBirthPointMetadata[] DefenderBirthPoints;
        public CameraMetadata[] PVPCameraData;

        public StageIndicatorMetadata[] Indicator;

        public BloomMetadata BloomData;
        public ColorCorrectionMetadata ColorCorrection;
        
        /// <summary>
        /// The six unit lists start empty rather than null, and GetList maps unit types onto them.
        /// </summary>
        public List<StageUnitMetadata> normalMonsterDatas = new List<StageUnitMetadata>();
        public List<StageUnitMetadata> gadgets = new List<StageUnitMetadata>();
        public List<StageUnitMetadata> areaUnits = new List<StageUnitMetadata>();
        public List<StageUnitMetadata> wormholeUnits = new List<StageUnitMetadata>();
        public List<StageUnitMetadata> cameraAreaUnits = new List<StageUnitMetadata>();
        public List<StageUnitMetadata> vehicleUnits = new List<StageUnitMetadata>();

        /// <summary>
        /// True for strict subclasses of NPCTemplate, since IsSubclassOf is false for NPCTemplate
        /// itself. Also true for exactly the seven other listed types, but not for their
        /// subclasses.
        /// </summary>
        public static bool IsUnitTemplate(Type type)
        { 
            return type.IsSubclassOf(typeof(NPCTemplate)) || type == typeof(GadgetTemplate) ||
                type == typeof(AreaUnitTemplate) || type == typeof(WormholeUnitTemplate) ||
                type == typeof(CameraAreaUnitTemplate) || type == typeof(VehicleTemplate) ||
                type == typeof(MonsterBirthPointTemplate) ||
                type == typeof(MonsterGroupBirthPointTemplate); 
        }

        /// <summary>
        /// Copies value fields and shares references. The unit lists, arrays, AudioData,
        /// CameraData, playModeMeta and the other objects are the same instances as in the source,
        /// so editing one through either template changes both.
        /// </summary>
        public StageTemplate ShallowClone()
        {
            var tpl = new StageTemplate();
            tpl.id = this.id;
            tpl.name = this.name;
            tpl.playMode = this.playMode;
            tpl.AI = this.AI;
            tpl.sceneDataId = this.sceneDataId;
            tpl.viewPlayerRadius = this.viewPlayerRadius;
            tpl.viewPlayerCount = this.viewPlayerCount;
            tpl.viewPlayerMode = this.viewPlayerMode;
            tpl.overrideSceneNavimesh = this.overrideSceneNavimesh;
            tpl.cutSceneAnimIDAtStart = this.cutSceneAnimIDAtStart;
            tpl.cutSceneAnimIDAfterSuccess = this.cutSceneAnimIDAfterSuccess;
            tpl.moviePathAtStart = this.moviePathAtStart;
            tpl.moviePathAfterSuccess = this.moviePathAfterSuccess;
            tpl.footStepEventName = this.footStepEventName;
            tpl.endAnimPostion = this.endAnimPostion;
            tpl.endAnimRotation = this.endAnimRotation;
            tpl.overrideHeroHeight = this.overrideHeroHeight;
            tpl.heroHeight = this.heroHeight;
            tpl.autoAttackMonsterOrder = this.autoAttackMonsterOrder;
            tpl.missions = missions;

            tpl.mainCityStageID = this.mainCityStageID;

            tpl.mainCityStageID = this.mainCityStageID;
            tpl.positionInMainCity = this.positionInMainCity;
            
            tpl.AudioData = this.AudioData;

            tpl.PlayerBirthPoints = this.PlayerBirthPoints;
            tpl.UseRandomBirthArea = this.UseRandomBirthArea;
            tpl.PlayerBirthAreas = this.PlayerBirthAreas;

            tpl.CameraData = this.CameraData;

            tpl.Indicator = this.Indicator;

            tpl.BloomData = this.BloomData;
            tpl.ColorCorrection = this.ColorCorrection;

            tpl.normalMonsterDatas = this.normalMonsterDatas;
            tpl.gadgets = this.gadgets;
            tpl.areaUnits = this.areaUnits;
            tpl.wormholeUnits = this.wormholeUnits;
            tpl.cameraAreaUnits = this.cameraAreaUnits;
            tpl.vehicleUnits = this.vehicleUnits;

            tpl.playModeMeta = this.playModeMeta;
            tpl.ignoreRotationOffset = this.ignoreRotationOffset;

            // A null weathers stays null in the copy. Otherwise each entry is a new
            // WeatherMetadata, so the copy's weather entries can be edited without touching the
            // source.
            if (this.weathers != null)
            {
                tpl.weathers = new WeatherMetadata[this.weathers.Length];
                for (int i=0; i<tpl.weathers.Length; ++i)
                {
                    tpl.weathers[i] = new WeatherMetadata();
                    tpl.weathers[i].scendId = this.weathers[i].scendId;
                    tpl.weathers[i].weight = this.weathers[i].weight;
                    tpl.weathers[i].timeFrom = this.weathers[i].timeFrom;
                    tpl.weathers[i].timeTo = this.weathers[i].timeTo;
                }
            }
            return tpl;
        }

        /// <summary>
        /// The cloned items go into a new list that replaces this template's list of the given
        /// type, which ShallowClone may share with src; src is not changed.
        /// </summary>
        public void CloneList(StageUnitMetadataType type, StageTemplate src)
        {
            // The three monster types share one list, so cloning any of them replaces
            // normalMonsterDatas as a whole.
            List<StageUnitMetadata> sourceList = src.GetList(type);
            List<StageUnitMetadata> targetList = new List<StageUnitMetadata>();
            targetList.Clear();
            for (int i = 0; i < sourceList.Count; i++)
            {
                targetList.Add(sourceList[i].Clone());
            }
            SetList(type, targetList);
        }

        /// <summary>
        /// Copies only the id, the name and deep clones of the unit lists. Birth-point types share
        /// the monster list but lie outside the loop's range, so each of its units is added once.
        /// </summary>
        public StageTemplate Clone()
        {
            StageTemplate dest = new StageTemplate();
            dest.id = this.id;
            dest.name = this.name;

            for (int i = (int)StageUnitMetadataType.NormalMonster;
                     i <= (int)StageUnitMetadataType.VehicleUnit;
                     ++i)
            {
                StageUnitMetadataType type = (StageUnitMetadataType)i;
                List<StageUnitMetadata> src = this.GetList(type);
                if (src != null)
                {
                    // dest's lists are the empty ones from the field initializers, so the clones
                    // go into fresh lists that this template does not share.
                    List<StageUnitMetadata> dst = dest.GetList(type);
                    for (int j = 0; j < src.Count; ++j)
                    {
                        dst.Add(src[j].Clone());
                    }
                }
            } 

            return dest;
        }

        /// <summary>
        /// A null meta gives null; otherwise the type-and-id overload below searches the matching
        /// list.
        /// </summary>
        public StageUnitMetadata GetStageUnitMetadata(ObjectMeta meta)
        {
            if (meta == null)
                return null;
            
            return this.GetStageUnitMetadata(meta.metaType, meta.id);
        }

        /// <summary>
        /// Collects the ids of units in normalMonsterDatas that have the given group. It leaves out
        /// the birth-point and group-birth-point entries that share that list. Ids come back in
        /// list order and repeat if the list holds duplicates.
        /// </summary>
        public List<int> GetMonsterInGroup(int group)
        {
            List<int> ret = new List<int>();
            for (int i = 0; i < normalMonsterDatas.Count; ++i)
            {
                var item = normalMonsterDatas[i];
                if (item.group == group && !(item is MonsterBirthPointMetadata) && !(item is MonsterGroupBirthPointMetadata))
                {
                    ret.Add(item.id);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gathers the units of one group from all six lists in a fixed order: monsters, gadgets,
        /// area, wormhole, camera-area, then vehicle units. The items returned are the stored
        /// objects, not copies.
        /// </summary>
        public List<StageUnitMetadata> GetStageUnitMetadataList(int group)
        {
            List<StageUnitMetadata> ret = new List<StageUnitMetadata>();
            var all = new[] {normalMonsterDatas, gadgets, areaUnits, wormholeUnits, cameraAreaUnits, vehicleUnits};
            for (int i = 0; i < all.Length; ++i)
            {
                var src = all[i];
                for (int j = 0; j < src.Count; ++j)
                {
                    var item = src[j];
                    if (item.group == group)
                    {
                        // A wormhole unit is left out when ModuleMan reports it masked for this
                        // stage id and unit id; other unit types never consult ModuleMan.
                        if(item.type == StageUnitMetadataType.WormholeUnit && CALTAVIA.Bean<ModuleMan>.Instance.CheckWormHoleIsMask(id, item.id))
                        {
                            continue;
                        }
                        ret.Add(item);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Searches the list for the given type in order, and the first unit with a matching id
        /// wins. It returns null for an unmapped type or when nothing matches. Asking for
        /// MonsterBirthPoint searches the whole shared monster list, so it can return a normal
        /// monster that has that id.
        /// </summary>
        public StageUnitMetadata GetStageUnitMetadata(StageUnitMetadataType stageUnitMetadataType, int unitID)
        {   
            List<StageUnitMetadata> unitList = this.GetList(stageUnitMetadataType);
            if (unitList == null)
                return null;

            for (int i = 0; i < unitList.Count; ++i)
            {
                if (unitList[i].id == unitID)
                {
                    return unitList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Stops all iteration as soon as the visitor returns false. Without a filter, the shared
        /// monster list is visited once.
        /// </summary>
        public void ApplyVisitor(Func<StageUnitMetadata, bool> visitor, StageUnitMetadataType[] filter = null)
        {
            if (filter == null)
            {
                for (int i = (int)StageUnitMetadataType.NormalMonster; i <= (int)StageUnitMetadataType.VehicleUnit; ++i)
                {
                    var t = (StageUnitMetadataType) i;
                    List<StageUnitMetadata> list = GetList(t);
                    if (list != null)
                    {
                        foreach (StageUnitMetadata data in list)
                        {
                            bool result = visitor(data);
                            if (!result)
                                return;
                        }
                    }
                }                
            }
            else
            {
                // With a filter, lists are visited in filter order, and each entry is walked in
                // full even when another entry maps to the same list. So NormalMonster and
                // MonsterBirthPoint together visit the monster list twice.
                for (int layer = 0, n = filter.Length; layer < n; ++layer)
                {
                    var t = filter[layer];
                    List<StageUnitMetadata> list = GetList(t); 
                    foreach (StageUnitMetadata data in list)
                    {
                        bool result = visitor(data);
                        if (!result)
                            return;
                    }
                }
            }

        }

        /// <summary>
        /// Three types map to normalMonsterDatas, so a change made through any of them shows
        /// through the others. A type with no case returns null.
        /// </summary>
        public List<StageUnitMetadata> GetList(StageUnitMetadataType type)
        {
            List<StageUnitMetadata> unitList = null;

            switch (type)
            {
                case StageUnitMetadataType.NormalMonster:
                case StageUnitMetadataType.MonsterBirthPoint:
                case StageUnitMetadataType.MonsterGroupBirthPoint:
                    unitList = normalMonsterDatas;
                    break;
                case StageUnitMetadataType.Gadget:
                    unitList = gadgets;
                    break;
                case StageUnitMetadataType.AreaUnit:
                    unitList = areaUnits;
                    break;
                case StageUnitMetadataType.WormholeUnit:
                    unitList = wormholeUnits;
                    break;
                case StageUnitMetadataType.CameraAreaUnit:
                    unitList = cameraAreaUnits;
                    break;
                case StageUnitMetadataType.VehicleUnit:
                    unitList = vehicleUnits;
                    break;
                default:
                    break;
            }
            return unitList;
        }

        /// <summary>
        /// Replaces the field behind a type; a type with no case leaves every list as it was.
        /// </summary>
        private void SetList(StageUnitMetadataType type, List<StageUnitMetadata> unitList)
        {
            switch (type)
            {
                case StageUnitMetadataType.NormalMonster:
                case StageUnitMetadataType.MonsterBirthPoint:
                case StageUnitMetadataType.MonsterGroupBirthPoint:
                    normalMonsterDatas = unitList;
                    break;
                case StageUnitMetadataType.Gadget:
                    gadgets = unitList;
                    break;
                case StageUnitMetadataType.AreaUnit:
                    areaUnits = unitList;
                    break;
                case StageUnitMetadataType.WormholeUnit:
                    wormholeUnits = unitList;
                    break;
                case StageUnitMetadataType.CameraAreaUnit:
                    cameraAreaUnits = unitList;
                    break;
                case StageUnitMetadataType.VehicleUnit:
                    vehicleUnits = unitList;
                    break;
            }
        }

        /// <summary>
        /// Returns one more than the largest id in the type's list, with 1 as the floor. Ids 3 and
        /// 7 give 8, and an empty list or an unmapped type gives 2. The three monster types share
        /// one list, so their new ids come from one sequence.
        /// </summary>
        public int GetNextUnitID(StageUnitMetadataType stageUnitMetadataType)
        {
            int id = _GetMax(stageUnitMetadataType, 1) + 1;

            return id;
        }

        /// <summary>
        /// Starts from max and raises it to any larger id found; ids at or below max leave it as
        /// given.
        /// </summary>
        private int _GetMax(StageUnitMetadataType stageUnitMetadataType, int max)
        {
            List<StageUnitMetadata> unitList = this.GetList(stageUnitMetadataType);
            if (unitList == null)
                return max;

            foreach (StageUnitMetadata item in unitList)
            {
                if (item.id > max)
                    max = item.id;
            }
            return max;
        }

        /// <summary>
        /// Uses name as a locale key when Locale has it, and otherwise shows name as written.
        /// </summary>
        public string GetDisplayInfo()
        {
            if (Locale.Has(this.name))
                return Locale.L(this.name);
            else
                return this.name;
        }

        /// <summary>
        /// Makes a weighted pick among indicators that have maintownMetaData. The first pass sums
        /// their weights, and the second walks the running share until it exceeds rand. With
        /// weights 1 and 3 the total is 4, so rand 0.2 gives index 0 and rand 0.5 gives index 1. It
        /// returns -1 when Indicator is null or when no running share exceeds rand.
        /// </summary>
        public int GetRandomIndicator(float rand)
        {
            if(Indicator != null)
            {
                float total = 0f;
                float gross = 0f;
                for(int i = 0; i < Indicator.Length; ++i)
                {
                    StageIndicatorMetadata data = Indicator[i];
                    // An entry without main-town settings adds nothing to the total and cannot be
                    // returned.
                    if(data.maintownMetaData != null)
                        total += data.maintownMetaData.weight;
                }

                for(int i = 0; i < Indicator.Length; ++i)
                {
                    StageIndicatorMetadata data = Indicator[i];
                    if(data.maintownMetaData != null)
                        {
                            gross += data.maintownMetaData.weight / total;
                            if(gross > rand)
                                return i;
                        }
                }
            }
            return -1;
        }

        /// <summary>
        /// Chooses one weather that is open at the current time of day, weighted by weight. Returns
        /// null when there are no weathers, no TimeMan instance, or no open weather that the draw
        /// lands on.
        /// </summary>
        public WeatherMetadata GetWeather()
        {
            if (this.weathers == null || this.weathers.Length == 0)
            {
                return null;
            }

            if (null == CALTAVIA.Bean<CALTAVIA.TimeMan>.Instance)
            {
                return null;
            }

            // Compared with TotalSeconds below, so TimeOfDay is taken as seconds since midnight.
            long timeofday = CALTAVIA.Bean<CALTAVIA.TimeMan>.Instance.TimeOfDay();
            int total = 0;
            // The using block disposes the temporary list on every exit, including the return from
            // inside the loop.
            using (var _availableWeather = TempList<WeatherMetadata>.Alloc())
            {
                // filter and sum
                for(int i = 0; i < this.weathers.Length; ++i)
                {
                    WeatherMetadata weatherData = this.weathers[i];
                    if (weatherData != null)
                    {
                        TimeSpan from = TimeSpan.Parse(weatherData.timeFrom);
                        TimeSpan to = TimeSpan.Parse(weatherData.timeTo);
                        // Both bounds are exclusive, and a window is one span within the day. A
                        // window of 06:00 to 18:00 is open only for times strictly between 21600
                        // and 64800 seconds. A window whose timeFrom is later than timeTo is never
                        // open.
                        bool available = timeofday > from.TotalSeconds && timeofday < to.TotalSeconds;
                        if (available)
                        {
                            _availableWeather.Add(weatherData);
                            total += weatherData.weight;
                        }
                    }
                }

                // random weather func
                int randResult = CALTAVIA.Rand.RandomInt(0, total) + 1;
                // randResult is the random draw plus 1, and the loop returns the first weather
                // whose running weight reaches it. With weights 3 and 1, a randResult of 1 to 3
                // picks the first weather and a randResult of 4 picks the second.
                int accumulate = 0;
                for (int i = 0; i < _availableWeather.Count; ++i)
                {
                    var weatherData = _availableWeather[i];
                    accumulate += weatherData.weight;
                    if (accumulate >= randResult)
                    {
                        return weatherData;
                    }
                }
            }

            // Reached when no weather is open or when the draw is larger than the summed weights.
            return null;            
        }
    }
}
