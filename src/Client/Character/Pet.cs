/*
 * Defines a character that belongs to a master character and follows it, built from a pet config
 * template and a star level. The constructor creates the view, attaches effects for the pet's star
 * level and starts the state machine. When there is a master, it places the pet at a random
 * reachable spot near the master and caps the pet's speed by the master's. On each tick the pet
 * asks PetManager to destroy it once the master is gone; otherwise it copies the master's
 * visibility onto itself and its effects. The other methods give the follow radius, height offset,
 * distance to the master and random idle timing and actions, which the pet follow and idle states
 * use.
 */
using CALTAVIA;
using System.Collections.Generic;
using Unique.StageUnits;
using UnityEngine;

namespace Client.Character
{
    public class Pet : Character
    {
        private ConfPet template;
        private Character master;
        private int star;
        private string petName;
        /// <summary>
        /// A pet given no name falls back to the template's name.
        /// </summary>
        public string Name { get {
                return Unique.ExtendedString.IsNullOrEmpty(petName) ? template.Name : petName;
            } }

        public Character Master { get { return master; } }

        public int TemplateId { get { return template.id; } }

        public int Star { get { return star; } }


        /// <summary>
        /// Returns an empty string unless the master is a Hero that has data.
        /// </summary>
        public string MasterName { get {
                if (master != null)
                {
                    Hero hero = master as Hero;
                    if (hero!=null&&hero.Data!=null)
                    {
                        return hero.Data.Name;
                    }
                }
                return "";
            } }

        /// <summary>
        /// Effects started by InitGFX; they are switched with visibility and destroyed with the
        /// pet.
        /// </summary>
        private List<Unique.IGFX> gfxs = new List<Unique.IGFX>();

        public Pet(CALTAVIA.Fight.FightCore core, int id,string name, ConfPet conf, DataCharacterSkin skin, Character master, int star, bool hasCollision = true)
            : base(core, id, name, skin, hasCollision)
        {
            this.star = star;
            this.master = master;
            this.template = conf;
            // Effects and the state machine are set up only after the view has been created.
            CreateView();
            InitGFX();
            RunFsm();
            if (master!=null)
            {
                Position = GetRandomPositionAroundMaster();
                // Speed is the smaller of the template speed and the master's, so 6 and 4 give 4.
                MoveSpeed = (float)FFMathf.Min(conf.moveSpeed, master.MoveSpeed); //跟随主人
            }
            else
            {
                MoveSpeed = conf.moveSpeed;
            }
            // petName is set last, so Name gives the template name until the constructor reaches
            // this line.
            this.petName = name;
     
        }

        private void InitGFX()
        {
            // A star level of 0 or missing star config means no extra effects.
            if (star == 0 || template == null || template.stars == null)
            {
                return;
            }
            // A star level beyond the configured list is skipped rather than read out of range.
            if(star>template.stars.Length)
            {
                return;
            }
            // Star levels count from 1, so star 1 reads stars[0].
            int starConfId = template.stars[star - 1];
            ConfPetStar starConf = Config.Get<CALTAVIA.ConfPetStar>(starConfId);
            if (starConf==null)
            {
                LogMan.Warning("pet star {0} not exit!!!",starConfId);
                return;
            }

            if (starConf.extra_gfxes!=null)
            {
                for(int i =0;i<starConf.extra_gfxes.Length;i++)
                {
                    ConfPetStar.ExtraGfx extraGfx = starConf.extra_gfxes[i];
                    // Each effect is attached to its configured bone, and only the ones that were
                    // created are kept.
                    Unique.IGFX pivotGfx = PlayGFX(extraGfx.bundle, 999999, 999999f, extraGfx.bone);
                    if (pivotGfx != null)
                    {
                        gfxs.Add(pivotGfx);
                    }
                }
            }
          
        }

        public override void Destroy()
        {
            // The pet's own effects are destroyed before the base character is torn down.
            for (int i = 0; i < gfxs.Count; i++)
            {
                if (gfxs[i] != null)
                {
                    gfxs[i].Destroy();
                }
            }
            gfxs.Clear();
            base.Destroy();
        }

        protected override void OnTick(float deltaTime)
        {
            base.OnTick(deltaTime);
            // Once the master is missing or destroyed, the pet removes itself through the manager.
            if (Master == null || Master.destroyed)
            {
                Singleton<PetManager>.Instance.DestroyPet(this);
            }
            else
            {
                // Visibility changes only on a difference. Hidden effects are cleared and stopped,
                // and shown ones are played again.
                if (master.Visible != this.Visible)
                {
                    Visible = master.Visible;
                    for (int i = 0; i < gfxs.Count; i++)
                    {
                        Unique.IGFX gfx = gfxs[i];
                        if (gfx != null)
                        {
                            if (Visible)
                            {
                                gfx.Play();
                            }
                            else
                            {
                                gfx.Clear();
                                gfx.Stop();
                            }
                        }
                    }
                }

            }
        }

        public CALTAVIA.FFVector3 GetRandomPositionAroundMaster()
        {
            CALTAVIA.FFVector3 prePosition = master.Position;
            // The radius is a random factor times offset_radius, with 0.5 as a floor: 0.3 × 2 =
            // 0.6 is kept, and 0.1 × 2 = 0.2 is raised to 0.5.
            float radius = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle();
            radius = radius * template.offset_radius;
            float minOffsetRadius = radius > 0.5f ? radius : 0.5f;
            // A random angle around the up axis turns the forward offset (0, 0, radius) to a
            // random side of the master.
            float angle = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle()*360;
            CALTAVIA.FFQuaternion sourceRotation = CALTAVIA.FFQuaternion.AngleAxis(angle, FFVector3.up);
            CALTAVIA.FFVector3  sourceDir=new CALTAVIA.FFVector3(0f, 0f, minOffsetRadius);
            sourceDir = sourceRotation * sourceDir;
            // The stage gives a reachable point from the master toward that offset, and the
            // template height offset is added afterwards.
            prePosition = CALTAVIA.Fight.StageManager.GetReachablePosition(prePosition, sourceDir, 0.04f, 0f);
            prePosition.y += template.offset_y;
            return prePosition;
        }

        public float GetOffsetY()
        {
            if (template != null)
                return template.offset_y;
            else
                return 0;
        }

        public float GetRandomActionTime()
        {
            // Seconds to stand still before the next random idle action, drawn between the
            // template's minimum and maximum.
            return Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingleRange(template.stand_min_time,template.stand_max_time);
        }

        public string GetRandomIdleAction()
        {
            // Without configured idle actions, the plain stand action is used.
            if (template.idle_actions == null || template.idle_actions.Length == 0)
            {
                return template.stand_action;
            }
            else
            {
                int index = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomIntRange(0, template.idle_actions.Length - 1);
                return template.idle_actions[index];
            }
        }

        public float GetDistanceFromMaster()
        {
            if (master==null||master.destroyed)
            {
                // A missing master gives a distance of 0, so IsAwayFromMaster is then false.
                return 0;
            }
            CALTAVIA.FFVector3 masterPos = master.Position;
            CALTAVIA.FFVector3 selfPos = this.Position;
            // Only the horizontal distance counts, so a height offset never makes the pet seem far
            // away.
            return FFVector3.DistanceIgnoreY(masterPos, selfPos);
        }

        public bool IsAwayFromMaster(float rate=2.0f)
        {
            float dis = GetDistanceFromMaster();
            // The limit is offset_radius times rate: a radius of 2 with the default rate of 2
            // means away beyond 4 units.
            return  dis> template.offset_radius*rate;
        }

        public float GetFollowRadius()
        {
            return template.offset_radius;
        }

        public float GetNameHeight()
        {
            return template.nameHeight;
        }

        public bool IsMasterNullOrDestroyed()
        {
            return master == null || master.destroyed;
        }
    }
}
