/*
 * Draws an eidolon's star map: a background texture plus pooled star objects placed at the
 * positions of the eidolon's pattern, one per star step. Setup compares the eidolon, level and
 * star step with the previous call. For a new eidolon it swaps the texture and places the stars
 * silently. For a changed step on the same eidolon it plays a burst on each newly added star and,
 * when the stars are full, a whole-map effect. MapEffectStart and MapEffectStop bracket that map
 * effect, and Start runs lazily from OnShow and Setup.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonStarMap : CALTAVIA.Unity.GUIView
    {
        #region Components
        [SerializeField] private UITexture map;
        
        [SerializeField] private GameObject starPrefab;
        [SerializeField] private GUIEidolonStarEffect gfxStar;
        [SerializeField] private GUIEidolonStarEffect[] gfxMaps;

        [SerializeField] private GUIEidolonStarMapPattern[] patterns;
        #endregion

        #region Variables
        public event Action                             MapEffectStart;
        public event Action                             MapEffectStop;
    
        /// <summary>
        /// Stars and star bursts are allocated from pools and returned to them, so repeated
        /// refreshes reuse the same objects.
        /// </summary>
        private CALTAVIA.Unity.GameObjectPool                 starPool;
        private CALTAVIA.Unity.GameObjectPool                 starEffectPool;
        /// <summary>
        /// Live stars in pattern order; the star at index i sits at pattern location i.
        /// </summary>
        private List<GameObject>                        starSpawns;
        private GUITextureHolder                        textureHolder;

        private DataEidolon                             currentlyDisplaying;

        /// <summary>
        /// Texture group id returned by the holder, needed when setting the map texture.
        /// </summary>
        private int                                     groupIndex;
        
        /// <summary>
        /// Level and star step from the last Setup, kept to detect a change.
        /// </summary>
        private int                                     level;
        private int                                     starStep;
        #endregion
        #region External API
        public void OnShow()
        {
            Start();
            textureHolder.OnWindowShow();
        }
        
        public void OnHide()
        {
            // Forgetting the eidolon makes the next Setup count as first-time, so the texture is
            // reloaded and no effects play.
            currentlyDisplaying     = null;
            textureHolder.OnWindowHide();
        }

        public void Setup(DataEidolon eidolon)
        {
            Start();
            
            bool firstTime          = false;
            bool starDifferent      = false;
            bool haveStarEffect     = false;
            int fromStarStep        = 0;
            
            // firstTime compares by reference, so a refresh with the same instance counts as a
            // possible step change, not as a new eidolon.
            firstTime               = !ReferenceEquals(currentlyDisplaying, eidolon);
            currentlyDisplaying     = eidolon;
            starDifferent           = level != eidolon.Level || starStep != eidolon.StarStep;
            level                   = eidolon.Level;
            starStep                = eidolon.StarStep;

            haveStarEffect          = !firstTime && starDifferent;
            // When the stars have just become full, the full per-level count is shown so the last
            // star is added and bursts. Example: 4 stars shown, 5 steps per level, star max
            // reached gives 5 stars and a burst on index 4. Otherwise the current step is used; a
            // lower step only removes stars and plays no bursts.
            fromStarStep            = haveStarEffect && eidolon.IsStarMax ? Config.eidolonconst.activation_steps_per_level : starStep;
            
            if(firstTime)
            {
                textureHolder.SetTexture(eidolon.StarMapSprite, groupIndex, eidolon.StarMapAlphaMask);
            }
            
            // The config ordinal is 1-based, hence the subtraction of 1.
            GUIEidolonStarMapPattern pattern    = patterns.GetItemEx(eidolon.Conf.star_map_pattern_ordinal - 1);
            
            // The count before scaling marks where the new stars begin.
            int starsBefore             = starSpawns.Count;
            ScaleStarsTo(fromStarStep, pattern);

            if (haveStarEffect)
            {
                PlayStarEffects(eidolon.Conf.star_map_pattern_ordinal - 1, starsBefore, eidolon.IsStarMax);
            }
        }

        protected virtual void OnMapEffectStart()
        {
            if(MapEffectStart != null)
            {
                MapEffectStart();
            }
        }

        protected virtual void OnMapEffectStop()
        {
            if(MapEffectStop != null)
            {
                MapEffectStop();
            }
        }
        
        private void ClearStars()
        {
            ScaleStarsTo(0, null);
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

            started                 = true;
            
            if(starPrefab != null)
                starPool            = new GameObjectPool(starPrefab);

            if(gfxStar != null)
            {
                gfxStar.FindEffectLength();
                starEffectPool      = new GameObjectPool(gfxStar.gameObject);
            }

            if(gfxMaps != null)
            {
                foreach(GUIEidolonStarEffect gfxMap in gfxMaps)
                {
                    gfxMap.FindEffectLength();
                }
            }
            
            starSpawns              = new List<GameObject>();
            textureHolder           = new GUITextureHolder();
            groupIndex              = textureHolder.RegisterUiTextureGroup(TextureReplaceMethod.TexInMat, new UITexture[] { map });
        }

        /// <summary>
        /// Bursts go on the stars from starNumBefore up to the current count, that is, only the
        /// ones just added; pooled copies take the template's measured length. The map effect plays
        /// only at star max, and only then is MapEffectStart raised.
        /// </summary>
        private void PlayStarEffects(int ordinal, int starNumBefore, bool maxStar)
        {
            int                 starNumAfter    = starSpawns.Count;
            GameObject          star            = null;
            GameObject          gfx             = null;
            GUIEidolonStarEffect      effect          = null;
            
            for(int i = starNumBefore; i < starNumAfter; ++i)
            {
                star                    = starSpawns[i];
                gfx                     = starEffectPool.Alloc();

                effect                  = gfx.GetComponent<GUIEidolonStarEffect>();
                effect.SetCustomLength(gfxStar.EffectLength);
                
                effect.transform.SetParentExAndResetLocal(star.transform);
                effect.Play(OnStarEffectFinish);
            }

            if(!maxStar)
            {
                return;
            }
            
            GUIEidolonStarEffect ef      = gfxMaps.GetItemEx(ordinal);
            if(ef == null)
            {
                return;
            }

            ef.Play(OnMapEffectFinish);

            OnMapEffectStart();
        }
        #endregion
        #region Star Scaling
        /// <summary>
        /// Scales stars up or down, adjust their locations according to the star map pattern. 
        /// </summary>
        /// <param name="num">how many stars should remain</param>
        /// <param name="pattern">pattern star map switch to</param>
        private void ScaleStarsTo(int num, GUIEidolonStarMapPattern pattern)
        {
            // Removes stars from the end and adds them at the end, so surviving stars keep their
            // indices; every remaining star is then reparented to its pattern location. pattern
            // may be null only when num is 0, as in ClearStars, because the alignment loop then
            // does not run.
            int count       = starSpawns.Count;

            while(count > num)
            {
                --count;
                starPool.Dealloc(starSpawns[count]);
                starSpawns.RemoveAt(count);
            }

            while(count < num)
            {
                ++count;
                starSpawns.Add(starPool.Alloc());
            }

            for(int i = 0; i < num; ++i)
            {
                AlignStarToPattern(starSpawns[i], pattern, i);
            }
        }

        private void AlignStarToPattern(GameObject star, GUIEidolonStarMapPattern pattern, int i)
        {
            Transform           location    = pattern.GetLocation(i);
            star.transform.SetParentExAndResetLocal(location);
        }
        #endregion

        #region Effect Callback
        private void OnStarEffectFinish(GUIEidolonStarEffect effect)
        {
            starEffectPool.Dealloc(effect.gameObject);
        }
        #endregion

        /// <summary>
        /// After the map effect, the stars are cleared unless the eidolon is at max level, and then
        /// listeners are told that the effect stopped.
        /// </summary>
        private void OnMapEffectFinish(GUIEidolonStarEffect effect)
        {
            if(currentlyDisplaying != null && !currentlyDisplaying.IsLevelMax)
            {
                ClearStars();
            }

            OnMapEffectStop();
        }
    }
}
