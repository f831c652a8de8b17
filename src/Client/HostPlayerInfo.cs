/*
 * Player info for the local host player. Pet name, ID, star and level come from the current fight
 * role info when it is set. Otherwise they come from a Lua call for the troop captain, falling
 * back to an empty name or zero. Two constructors subscribe to role status and rename events, and
 * Dispose unsubscribes. A role status change reloads data from the current role and main hero, and
 * fires a skin change stage event when the role's feature ID differs from the last one seen.
 */
namespace Client
{
    using CALTAVIA;

    public class HostPlayerInfo : PlayerInfo
    {
        /// <summary>
        /// Last feature ID seen by _NeedRefreshHeroSkin. It starts at zero, so the first status
        /// change fires a skin event unless the feature ID is zero.
        /// </summary>
        private long preFeatureId;

        public override string PetName
        {
            get
            {
                // Fight role data takes precedence over the captain data from Lua.
                if (currentFightRoleInfo != null)
                    return currentFightRoleInfo.petName;
                else
                {
                    // If there is no Lua manager or no captain is returned, the name is empty.
                    if (Singleton<VirtualLuaMan>.Instance != null)
                    {
                        DataPetIconView captain = (DataPetIconView)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.PetMan", "GetTroopCaptainData");
                        if (captain != null)
                        {
                            return captain.name;
                        }
                    }
                    return "";
                }
            }
        }

        public override int PetId
        {
            get
            {
                // Same lookup order as PetName, falling back to 0.
                if (currentFightRoleInfo != null)
                    return currentFightRoleInfo.petId;
                else
                {
                    if (Singleton<VirtualLuaMan>.Instance != null)
                    {
                        DataPetIconView captain = (DataPetIconView)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.PetMan", "GetTroopCaptainData");
                        if (captain != null)
                        {
                            return captain.cfgid;
                        }
                    }
                    return 0;
                }
            }
        }

        public override int PetStar
        {
            get
            {
                // Same lookup order as PetName, falling back to 0.
                if (currentFightRoleInfo != null)
                    return currentFightRoleInfo.petStar;
                else
                {
                    if (Singleton<VirtualLuaMan>.Instance != null)
                    {
                        DataPetIconView captain = (DataPetIconView)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.PetMan", "GetTroopCaptainData");
                        if (captain != null)
                        {
                            return captain.star;
                        }
                    }
                    return 0;
                }
            }
        }

        public override int PetLevel
        {
            get
            {
                // Same lookup order as PetName, falling back to 0.
                if (currentFightRoleInfo != null)
                    return currentFightRoleInfo.petLevel;
                else
                {
                    if (Singleton<VirtualLuaMan>.Instance != null)
                    {
                        DataPetIconView captain = (DataPetIconView)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.PetMan", "GetTroopCaptainData");
                        if (captain != null)
                        {
                            return captain.level;
                        }
                    }
                    return 0;
                }
            }
        }

        public HostPlayerInfo(PlayerId idRole)
            : base(idRole)
        {
            // Subscribes to manager events, so the instance must be disposed to remove its
            // handlers.
            _RegisterRoleStatusChange();
        }

        /// <summary>
        /// Builds the player ID from the role ID and the current server ID, then fills the data
        /// from the role and the main hero.
        /// </summary>
        public HostPlayerInfo(CALTAVIA.DataRoleRun role, int mainHeroId, int mainHeroUpStar)
            : base(new PlayerId(role.id, Bean<CALTAVIA.ServerMan>.Instance.GetCurrentServerId()))
        {
            _SetHostPlayerInfoData(role, mainHeroId, mainHeroUpStar);
            _RegisterRoleStatusChange();
        }

        /// <summary>
        /// This constructor does not subscribe to role status or rename events.
        /// </summary>
        public HostPlayerInfo(FightRoleInfo role)
            : base(role)
        {
        }

        /// <summary>
        /// Each unsubscribe uses the same null check as its subscribe, so a missing manager is
        /// skipped on both sides.
        /// </summary>
        public override void Dispose()
        {
            if (Bean<CALTAVIA.RoleMan>.Instance != null)
            {
                Bean<CALTAVIA.RoleMan>.Instance.OnRoleStatusChange -= _OnRoleStatusChange;
            }
            if (Bean<CALTAVIA.UserMan>.Instance != null)
            {
                Bean<CALTAVIA.UserMan>.Instance.onRoleRenameReturn -=_OnRoleRename;
            }
            base.Dispose();
        }

        private void _SetHostPlayerInfoData(CALTAVIA.DataRoleRun role, int mainHeroId, int mainHeroUpStars)
        {
            _SetPlayerInfoData(role, mainHeroId, mainHeroUpStars);
        }

        private void _RegisterRoleStatusChange()
        {
            if (Bean<CALTAVIA.RoleMan>.Instance != null)
            {
                Bean<CALTAVIA.RoleMan>.Instance.OnRoleStatusChange += _OnRoleStatusChange;
            }
            if (Bean<CALTAVIA.UserMan>.Instance != null)
            {
                Bean<CALTAVIA.UserMan>.Instance.onRoleRenameReturn += _OnRoleRename;
            }
        }

        private void _OnRoleRename(bool success, string name)
        {
            // A failed rename leaves the name unchanged.
            if (success)
                Name = name;
        }

        private void _OnRoleStatusChange()
        {
            // Reloads every field from the current role and main hero before checking for a skin
            // change.
            _SetHostPlayerInfoData(Bean<CALTAVIA.RoleMan>.Instance.GetRole(), Bean<CALTAVIA.HeroMan>.Instance.GetMain().cfgId, Bean<CALTAVIA.HeroMan>.Instance.GetMain().upStar);

            if (_NeedRefreshHeroSkin())
            {
                Singleton<StageEventManager>.Instance.FireEvent(CALTAVIA.Fight.HostPlayerSkinNeedChangeEvent.Create(), StageEventManager.Usage.Immediate);
            }
        }

        /// <summary>
        /// Returns true only when the feature ID has changed, and stores the new value. A repeated
        /// status change with the same feature ID therefore fires no second event.
        /// </summary>
        private bool _NeedRefreshHeroSkin()
        {
            DataHero mainHero = Bean<CALTAVIA.HeroMan>.Instance.GetMain();

            if (preFeatureId != Singleton<DataRun>.Instance.role.featureId)
            {
                preFeatureId = Singleton<DataRun>.Instance.role.featureId;
                return true;
           }
            return false;
        }
    }
}
