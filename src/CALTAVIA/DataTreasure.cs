/*
 * Tracks one treasure-plunder session on the client. GetTreasuresCanBePlundered turns the player's
 * treasure fragments, gathered by RefreshFragmentDictionary, into an ordered list of target
 * treasures. Server data arrives through SetRoles, SetRobots and SetRecords. GetOpponentRole then
 * walks the roles with a cursor that only moves forward, while GetOpponentRobot cycles through the
 * robots. The setters and Clear reset these cursors, and changing PlunderFragmentId resets the
 * role cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA
{
    public class DataTreasurePlunderRun
    {
        private readonly List<ConfItemTreasure> treasuresCanBePlundered = new List<ConfItemTreasure>();

        private readonly List<DataPlunderOpponentItem> roles = new List<DataPlunderOpponentItem>();
        private readonly List<DataPlunderOpponentItem> robots = new List<DataPlunderOpponentItem>();

        public readonly List<String> plunderedRecords = new List<string>();

        public readonly List<int> requestedTreasures = new List<int>();

        private int roleIndex = 0;
        private int robotIndex = 0;

        public ConfItemTreasure TargetTreasure { get; set; }

        public bool HasNewRecord { get; set; }
        public long recordDate { get; private set; }

        private int plunderFragmentId;

        /// <summary>
        /// Changing the fragment restarts the role cursor, so GetOpponentRole searches all roles
        /// again for the new fragment; setting the same value keeps the current position.
        /// </summary>
        public int PlunderFragmentId
        {
            get { return plunderFragmentId; }
            set
            {
                if (value != plunderFragmentId)
                {
                    plunderFragmentId = value;
                    roleIndex = 0;
                }
            }
        }

        public Dictionary<int, DataItemTreasureFragment> fragmentDict { get; private set; }

        /// <summary>
        /// With useCache the list from the last rebuild is returned as is, and it is empty before
        /// any rebuild. The same list object is cleared and refilled on every rebuild, so callers
        /// holding it see it change.
        /// </summary>
        public List<ConfItemTreasure> GetTreasuresCanBePlundered( bool useCache = false )
        {
            if ( useCache )
                return treasuresCanBePlundered;

            treasuresCanBePlundered.Clear();

            RefreshFragmentDictionary();

            foreach ( var fragmentData in fragmentDict )
            {
                var fragment = fragmentData.Value;

                if ( fragment == null )
                    continue;

                var conf = fragment.Conf as ConfItemTreasureFragment;

                if ( conf == null )
                    continue;

                var treasure = Config.Get<ConfItemTreasure>( conf.target_treasure_id, warn: true );

                if ( treasure == null )
                    continue;

                // Skips a treasure already listed, as when several fragments target it.
                if ( treasuresCanBePlundered.Contains( treasure ) )
                    continue;

                treasuresCanBePlundered.Add( treasure );
            }

            // move the composeable treasures to the top of the list and sort by quality and id
            treasuresCanBePlundered.Sort(
                ( l, r ) =>
                {
                    var lcomposeable = Bean<TreasurePlunderMan>.Instance.CanComposeTreasure( l );
                    var rcomposeable = Bean<TreasurePlunderMan>.Instance.CanComposeTreasure( r );
                    if ( lcomposeable == rcomposeable )
                    {
                        // Subtracting l from r orders descending: with l.quality 2 and r.quality 4
                        // the result is 2, so r sorts before l.
                        if ( l.quality != r.quality )
                            return r.quality - l.quality;
                        return r.id - l.id;
                    }
                    return lcomposeable ? -1 : 1;
                }
                );

            // Default treasures always end up in the list. A missing one is appended, and one that
            // is present but not composeable is moved to the end. For example, sorted [A, B, C]
            // with default B not composeable becomes [A, C, B].
            for ( var i = 0; i < Config.treasureplunderconst.default_treasures.Length; i++ )
            {
                var treasure = Config.Get<ConfItemTreasure>( Config.treasureplunderconst.default_treasures[i], warn: true );
                if ( treasure == null )
                    continue;

                if ( treasuresCanBePlundered.Contains( treasure ) )
                {
                    if ( !Bean<TreasurePlunderMan>.Instance.CanComposeTreasure( treasure ) )
                    {
                        treasuresCanBePlundered.Remove( treasure );
                        treasuresCanBePlundered.Add( treasure );
                    }
                }
                else
                {
                    treasuresCanBePlundered.Add( treasure );
                }
            }

            return treasuresCanBePlundered;
        }

        /// <summary>
        /// Reuses the dictionary instance, keyed by item id, so a later fragment with the same id
        /// replaces an earlier one. The list from ItemMan is disposed when the loop ends.
        /// </summary>
        public void RefreshFragmentDictionary()
        {
            if ( fragmentDict == null )
                fragmentDict = new Dictionary<int, DataItemTreasureFragment>();
            else
                fragmentDict.Clear();

            using (
                var itemList =
                    Bean<ItemMan>.Instance.GetAllTreasureFragments() )
            {
                foreach ( var item in itemList )
                {
                    if ( item != null )
                    {
                        fragmentDict[item.id] = item;
                    }
                }
            }
        }

        /// <summary>
        /// A null fragment logs a warning and gives false. Otherwise the result is true only when
        /// the fragment's treasure id is in requestedTreasures and at least one robot is loaded;
        /// roles are not consulted.
        /// </summary>
        public bool HasOpponent( ConfItemTreasureFragment fragment )
        {
            if ( fragment == null )
            {
                LogMan.Warning( "HasOpponent fragment is null" );
                return false;
            }

            var treasure = Config.Get<ConfItemTreasure>( fragment.target_treasure_id, true );

            return (
                treasure != null &&
                requestedTreasures.Contains( treasure.id ) &&
                robots.Count > 0
            );
        }

        public bool HasRobotReady()
        {
            return robots.Count > 0;
        }

        /// <summary>
        /// Replaces the role list and restarts its cursor. Each role keeps the server's fragment
        /// map, which GetOpponentRole reads by fragment id.
        /// </summary>
        public void SetRoles( List<LANRAREL.Realm.GSimplePlunderOpponent> gRoles )
        {
            roleIndex = 0;
            roles.Clear();

            for ( var i = 0; i < gRoles.Count; ++i )
            {
                var role = new DataPlunderOpponentItem
                               {
                                   info = NetDataUtil.ToDataArenaEnemyItem( gRoles[i].info ),
                                   fragments = gRoles[i].plunders,
                               };

                roles.Add( role );
            }
        }

        /// <summary>
        /// Null entries are skipped. After conversion, each robot's level is replaced by a random
        /// level from TreasurePlunderMan.
        /// </summary>
        public void SetRobots( List<LANRAREL.Realm.GSimpleRoleInfo> gRobots )
        {
            robotIndex = 0;
            robots.Clear();

            for ( var i = 0; i < gRobots.Count; ++i )
            {
                if ( gRobots[i] == null )
                    continue;

                var robot = new DataPlunderOpponentItem
                                {
                                    info = NetDataUtil.ToDataArenaEnemyItem( gRobots[i] ),
                                    fragments = null,
                                };

                robot.info.level = Bean<TreasurePlunderMan>.Instance.GetRobotRandomLevel();

                robots.Add( robot );
            }
        }

        public void SetRecords( List<LANRAREL.Realm.GPlunderLoseRecord> records )
        {
            plunderedRecords.Clear();
            AddRecords( records );
        }

        public void Clear()
        {
            roleIndex = 0;
            robotIndex = 0;
            roles.Clear();
            robots.Clear();
            plunderedRecords.Clear();
            requestedTreasures.Clear();
        }

        /// <summary>
        /// recordDate starts at the locally saved date and rises to the latest battle_end_time
        /// seen; any newer record sets HasNewRecord. For example, a saved date of 100 with records
        /// at 90, 150 and 120 leaves recordDate at 150 and the flag true. An exception while
        /// formatting logs an error and stops the loop, keeping the lines already added.
        /// </summary>
        public void AddRecords(List<LANRAREL.Realm.GPlunderLoseRecord> records)
        {
            if ( records == null || Bean<SettingsMan>.Instance == null || Bean<SettingsMan>.Instance.dataSaveLocal == null )
                return;
            try
            {
                recordDate = Bean<SettingsMan>.Instance.dataSaveLocal.treasurePlunderRecordDate;

                for (var i = 0; i < records.Count; ++i)
                {
                    var record = records[i];
                    if ( record.battle_end_time > recordDate )
                    {
                        HasNewRecord = true;
                        recordDate = record.battle_end_time;
                    }

                    var showString = Locale.L("ui.treasure.grab.record.desc",
                        Bean<TimeMan>.Instance.FormatCTimeDateDetailByMD(record.battle_end_time, "HH:mm"), record.opponent_name, Config.Get<ConfItem>(record.itemid, true).NameWithColor);
                    plunderedRecords.Add(showString);
                }
            }
            catch ( Exception e )
            {
                var message = Global.FormatException(e, true);
                LogMan.Error("Exception in AddRecords:\n{0}", message);
            }
        }

        /// <summary>
        /// Scans forward from roleIndex and moves past every role it inspects, returning the first
        /// one holding a positive count of this fragment. For example, roles [no, yes, yes] give
        /// the second, then the third, then null until the cursor is reset.
        /// </summary>
        public DataPlunderOpponentItem GetOpponentRole(ConfItemTreasureFragment fragment)
        {
            if (fragment == null)
                return null;

            while (roleIndex < roles.Count)
            {
                var oponent = roles[roleIndex++];
                if ( oponent    != null
                     && oponent.fragments.ContainsKey( fragment.id )
                     && oponent.fragments[fragment.id] > 0 )
                    return oponent;
            }
            return null;
        }

        public DataPlunderOpponentItem GetOpponentRobot()
        {
            if (robots.Count == 0)
                return null;
            // The modulo keeps the cursor inside the list after it wraps or the list shrinks, so
            // three robots come back in the order 0, 1, 2, 0 and so on.
            robotIndex = robotIndex % robots.Count;

            return robots[robotIndex++];
        }
    }

    public class DataTreasureRun
    {
        public Dictionary<int, long> treasures = new Dictionary<int, long>();
    }
}
