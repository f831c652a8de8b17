/*
 * Shows the select button for an eidolon that is unlocked but not yet active, or the selected
 * marker when it is active; a click asks the eidolon manager to activate the displayed eidolon.
 * Setup calls Start to wire the click handler once, guarded by started. A null eidolon hides both
 * parts.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEidolonSelection : CALTAVIA.Unity.GUIView
    {
        #region Components
        [SerializeField] private Collider buttonSelect;
        [SerializeField] private GameObject goSelection;
        #endregion

        private DataEidolon currentlyDisplaying;

        public Collider ButtonSelect
        {
            get { return buttonSelect;        }
        }
        
        #region External API
        public void Setup(DataEidolon eidolon)
        {
            Start();
            currentlyDisplaying     = eidolon;
            if(eidolon == null)
            {
                Clear();
            }
            else
            {
                buttonSelect.SetActiveEx(eidolon.Unlocked && !eidolon.Active);
                goSelection.SetActiveEx(eidolon.Active);
            }
        }
        #endregion
        #region Mechanism
        private bool started;
        private void Start()
        {
            if(started)
            {
                return;
            }

            started             = true;
            buttonSelect.OnClick(OnClickButtonSelect);
        }
        #endregion
        #region Button Callback
        
        private void OnClickButtonSelect()
        {
            if(currentlyDisplaying == null)
            {
                return;
            }
            
            // Only the request is sent here; the button and marker stay as they are until Setup
            // runs again.
            Bean<EidolonMan>.Instance.Activate(currentlyDisplaying);
        }
        #endregion

        private void Clear()
        {
            buttonSelect.SetActiveEx(false);
            goSelection.SetActive(false);
        }
    }
}
