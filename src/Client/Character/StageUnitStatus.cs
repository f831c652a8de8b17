/*
 * Keeps the unit status templates for the current stage and gives each spawned unit its own
 * priority-sorted subset. Setting the static stage id reloads every matching template from config,
 * but only when the id changes. Create takes a pooled instance and filters those templates by unit
 * type and template id, so the stage id must be set before units are created. Tick picks the
 * highest-priority template whose completion check passes, GetCurrentStatus returns it, and
 * Destroy empties the instance and returns it to the pool.
 */
using System;
using System.Collections.Generic;

namespace Client.Character
{
    //关卡单位属性
    public class StageUnitStatus : Unique.IPoolItem, IDisposable
    {
        static public int CurrentStageTemplateID
        {
            get { return _CurrentStageTemplateID; }
            set
            {
                // Setting the same id again does nothing, so the full config dictionary is scanned
                // only when the stage changes; units created earlier keep their old filtered
                // lists.
                if (_CurrentStageTemplateID != value)
                {
                    _CurrentStageTemplateID = value;//第一步关卡新开
                    _CurrentStageStatus.Clear();//删除之前关卡的属性
                    var statusTemplateAll = CALTAVIA.Config.ReadFullDict<Metadata.StageUnitStatusTemplate>();
                    foreach (Metadata.StageUnitStatusTemplate template in statusTemplateAll.Values)
                    {
                        if (template.stageID == _CurrentStageTemplateID)
                        {
                            _CurrentStageStatus.Add(template);//获取当前关卡的此类属性
                        }
                    }
                }
            }
        }

        // 将GameObject id和对应人物属性组进申请传入，任何新兵出生可在此时获取全局当前配置属性
        public static StageUnitStatus Create(Unique.StageUnits.UnitType type, int templateID)
        {
            var unit = _Pool.Spawn();
            unit._Init(type, templateID);
            return unit;
        }

        private void _Init(Unique.StageUnits.UnitType type, int templateID)
        {
            for (int i = 0; i < _CurrentStageStatus.Count; i++)
            {
                if (_CurrentStageStatus[i].unitType == type && _CurrentStageStatus[i].unitId == templateID)
                {
                    _status.Add(_CurrentStageStatus[i]);// 分类后 筛选出当前单位的属性
                }
            }
            _status.Sort(_SortStatus);//根据优先级排序
        }

        //每帧Tick
        public bool Tick()
        {
            for (int i = 0; i < _status.Count; i++)
            {
                if (_status[i].IsComplete())
                {
                    // When Tick returns false, the previous pick stays in place, so
                    // GetCurrentStatus can still return an earlier template.
                    _currentInvokeStatus = _status[i];//使用优先级最高的status
                    return true;
                }
            }

            return false;
        }

        public Metadata.StageUnitStatusTemplate GetCurrentStatus()
        {
            return _currentInvokeStatus;
        }

        public void Destroy()
        {
            _status.Clear();
            _currentInvokeStatus = null;
            _Pool.Recycle(this);
        }

        int _SortStatus(Metadata.StageUnitStatusTemplate a, Metadata.StageUnitStatusTemplate b)
        {
            // Compares b to a, so higher priovity values sort first: priorities 1, 5, 3 become 5,
            // 3, 1.
            return b.priovity.CompareTo(a.priovity);
        }

        public void OnPreRecycle()
        {
        }

        public void Dispose()
        {
        }

        List<Metadata.StageUnitStatusTemplate> _status = new List<Metadata.StageUnitStatusTemplate>();
        Metadata.StageUnitStatusTemplate _currentInvokeStatus = null;
        static int _CurrentStageTemplateID;
        static List<Metadata.StageUnitStatusTemplate> _CurrentStageStatus = new List<Metadata.StageUnitStatusTemplate>();
        static Unique.Pool<StageUnitStatus> _Pool = new Unique.Pool<StageUnitStatus>(() => new StageUnitStatus());
    }
}
