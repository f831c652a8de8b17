using CALTAVIA.Unity;
using UnityEngine;

//
// AUTO GENERATED FILE, do not edit
//
namespace CALTAVIA.Game
{
    public class GUIEquipmentStarLiftUp : GUIEquipmentSubPanel
    {
        public UIUnifiedIcon[] icons;
        public GUIEquipmentStars[] iconStars;

        public GameObject leftDescripRoot;
        public GUIEquipmentStars[] leftIconStars;
        public UILabel[] leftEquipBaseAttDescrip;

        public UILabel[] equipNames;
        public UILabel[] equipBaseAttributes;
        public GameObject fullObj;
        public UIListView lstCost;
        public UILabel equipBaseAttDescrip;
        public UILabel equipPassiveSkillDescrip;
        public BoxCollider btn;
        public GameObject arrow;
        public GameObject resourceBackTip;

    
        public GameObject[] starSuccessAnis;

        public float stepOneTime = 1.5f;
        public float stepTwoTime = 0.5f;
        private PlayStep playStep = PlayStep.None;


        public GameObject tutorialArea1;
        public GameObject tutorialArea2;
        public GameObject tutorialArea3;
        public GameObject tutorialArea4;


        private const int IconCount = 3;
        private const int BeforeLiftIndex = 0;
        private const int AfterLiftIndex = 1;
        private const int FullStarIndex = 2;

        private float time;


        protected override void OnInitEventHandler()
        {
            UIEventUtils.OnClick(btn, () =>
            {
                var conf = GetNextStarCosts();

                if (CostOrConditionCheckTool.CheckCostAndCondition(conf,true))
                {
                    Bean<EquipmentMan>.Instance.CommitEquipmentStarLift(this.model.Equipment.uuid);
                }
            });

            fakeData.Extra = new ItemExtraEquipment(); 
        }


        public override void OnSubShow()
        {
            base.OnSubShow();
       
            leftDescripRoot.SetActive(true);
            resourceBackTip.SetActiveEx(false);


            for (int i = 0; i < starSuccessAnis.Length; ++i)
            {
                starSuccessAnis[i].SetActiveEx(false);
            }
            playStep = PlayStep.None;
        }
        public void PlaySuccessAnis()
        {
            if (playStep == PlayStep.None)
            {
                playStep = PlayStep.Begin;
            }
        }

        private void Update()
        {
            switch (playStep)
            {
                case PlayStep.None:
                    break;
                case PlayStep.Begin:
                    playStep = PlayStep.One;
                    time = Time.time;
                    starSuccessAnis[0].SetActiveEx(true);
                    break;
                case PlayStep.One:
                    if (Time.time - time > stepOneTime)
                    {
                        starSuccessAnis[0].SetActiveEx(false);
                        starSuccessAnis[1].SetActiveEx(true);
                        playStep = PlayStep.Two;
                        time = Time.time;
                    }
                    break;
                case PlayStep.Two:
                    if (Time.time - time > stepTwoTime)
                    {
                        starSuccessAnis[0].SetActiveEx(false);
                        starSuccessAnis[1].SetActiveEx(false);
                        playStep = PlayStep.None;

                    }
                    break;
            }
        }
        void PlaySetpTwo()
        {
            starSuccessAnis[0].SetActiveEx(false);
        }

        public override void OnSubHide()
        {
            leftDescripRoot.SetActive(false);
            resourceBackTip.SetActiveEx(true);

            for (int i = 0; i < starSuccessAnis.Length; ++i)
            {
                starSuccessAnis[i].SetActiveEx(false);
            }
        }
        public override void OnRefresh()
        {

            if (this.model.Equipment.ReachingMaxStarCount)
                this.RefreshIfReachedMaxStarCount();
            else
                this.RefreshIfNotReachedMaxStarCount();
        }
        private void SetGroupComponentsState(UnityEngine.Component[] comps, bool isReachedMax)
        {
            Global.Assert(comps.Length >= IconCount);
            comps[BeforeLiftIndex].SetActiveEx(!isReachedMax);
            comps[AfterLiftIndex].SetActiveEx(!isReachedMax);
            comps[FullStarIndex].SetActiveEx(isReachedMax);
        }
        private void SetAllComponentsState(bool isReachedMax)
        {
            this.SetGroupComponentsState(this.leftIconStars, isReachedMax);


            this.icons[BeforeLiftIndex].SetActive(!isReachedMax);
            this.icons[AfterLiftIndex].SetActive(!isReachedMax);
            this.icons[FullStarIndex].SetActive(isReachedMax);



            this.SetGroupComponentsState(this.equipBaseAttributes, isReachedMax);
            this.arrow.SetActiveEx(!isReachedMax);
            this.fullObj.SetActiveEx(isReachedMax);
            this.lstCost.SetActiveEx(!isReachedMax);
            this.btn.SetActiveEx(!isReachedMax);
        }
        public string GetAddtionalRatioStr(int starCount)
        {
            if (starCount == 0)
                return Locale.L("ui.equip.none");
            float percentAddtionalRatio = EquipmentMan.GetEquipmentStarLiftingAddtionalRatio(this.model.Equipment.id, starCount);
            return Locale.L("ui.equip.starlift.attdes", this.model.Equipment.EquipmentConf.basic_attr.AttrSetName, ((int)(percentAddtionalRatio * 100)).ToString());

        }
        private ConfCost[] GetNextStarCosts()
        {
            ConfEquipmentStarLevelUp.StarLevelUpCost cost = EquipmentMan.GetEquipmentStarLiftingCost(this.model.Equipment.StarCount + 1,
                this.model.Equipment.EquipmentConf.equip_position, this.model.Equipment.EquipmentConf.qualification);
            return cost != null ? cost.need_cost : null;
        }

        private void SetInfomation(int index, int startCount)
        {
            if (index == 1)
            {
                leftIconStars[index].SetLightingStarsCount(0);
          
                    if (this.model.Equipment.StarCount != 0)
                        this.leftEquipBaseAttDescrip[index].SetTextEx(
                        EquipmentMan.GetEquipmentStarLiftingPassiveSkillDescrip(this.model.Equipment.id, this.model.Equipment.StarCount));

                    else
                        this.leftEquipBaseAttDescrip[index].SetTextEx("");
            }
            else
            {
                leftIconStars[index].SetLightingStarsCount(startCount, false);
                leftEquipBaseAttDescrip[index].SetTextEx(GetAddtionalRatioStr(startCount));
            }



            if (index == 2)
            {
                leftIconStars[0].SetLightingStarsCount(startCount, false);

                leftEquipBaseAttDescrip[0].SetTextEx(GetAddtionalRatioStr(startCount));
                leftEquipBaseAttDescrip[1].SetTextEx(
              EquipmentMan.GetEquipmentStarLiftingPassiveSkillDescrip(this.model.Equipment.id, startCount));
            }

            iconStars[index].SetLightingStarsCount(0);

            if (index == 1)
            {
                fakeData.id = this.model.Equipment.id;
                fakeData.EquipmentExtra.star_count = startCount;
                fakeData.EquipmentExtra.refine_level = this.model.Equipment.EquipmentExtra.refine_level;
                fakeData.EquipmentExtra.strengthen_level = this.model.Equipment.EquipmentExtra.strengthen_level;

                EquipmentTool.SetEquipmentUnifiedIcon(icons[index], fakeData);
            }
            else
            {
                EquipmentTool.SetEquipmentUnifiedIcon(icons[index], this.model.Equipment);
            }


            this.UpdateCachedAttributeSetPack(startCount);
            this.equipBaseAttributes[index].SetTextEx(this.cachedForComputeSum.AttrSetDesc);
        }
        private void SetDescriptions(int startCount)
        {
            this.equipBaseAttDescrip.SetTextEx(GetAddtionalRatioStr(startCount));
            this.equipPassiveSkillDescrip.SetTextEx(EquipmentMan.GetEquipmentStarLiftingPassiveSkillDescrip(this.model.Equipment.id, startCount));

        }
        private void RefreshIfNotReachedMaxStarCount()
        {
            this.SetAllComponentsState(false);

            this.SetInfomation(0, this.model.Equipment.StarCount);
            this.SetInfomation(1, this.model.Equipment.StarCount + 1);
            this.SetDescriptions(this.model.Equipment.StarCount + 1);

            UILayoutViewDataProvider provider = new UILayoutViewDataProvider(UILayoutViewOption.None);
            provider.Set(GetNextStarCosts());
            lstCost.SetData(provider, true, true);
        }
        private void RefreshIfReachedMaxStarCount()
        {
            this.SetAllComponentsState(true);

            this.SetInfomation(2, this.model.Equipment.StarCount);

            this.SetDescriptions(this.model.Equipment.StarCount);
        }
        private void UpdateCachedAttributeSetPack(int starCount)
        {
            int oldAttrValue =this.model.Equipment.TotalAttrCount;
            int newAttrValue = (int)(oldAttrValue * (1+EquipmentMan.GetEquipmentStarLiftingAddtionalRatio(this.model.Equipment.EquipmentConf.id, starCount)));
            this.cachedForComputeSum.attrset_id = this.model.Equipment.EquipmentConf.basic_attr.attrset_id;
            this.cachedForComputeSum.attrset_count = (sint)newAttrValue;
        }
        private ConfCommonAttrSetPack cachedForComputeSum = new ConfCommonAttrSetPack();
        private DataItemEquipment fakeData = new DataItemEquipment();
    }
}
