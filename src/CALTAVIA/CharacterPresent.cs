/*
 * Turns the one configured character view ID into display data for a character: model, action
 * group, icons, UI scale, hair colour and asset bundle paths. Every getter and method looks the
 * ConfCharacterView up again through Config.Get with the current ID, and nothing is cached, so a
 * changed ID shows on the next call. The bundle methods go one step further: they resolve the
 * view's character_model entries into ConfModel rows and choose each row's high- or low-poly path.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    [Serializable]
    public class CharacterPresent
        : Metadata.DisplayInfoTemplate
    {
        /// <summary>
        /// Key into the ConfCharacterView table and the only state this class holds; ViewID hands
        /// it back unchanged, without a lookup.
        /// </summary>
        [Optional]
        [RefID(dict = typeof(ConfCharacterView))]
        public int characterViewID;

        public ConfCharacterView CharacterView
        {
            get
            {
                return (Config.Get<ConfCharacterView>(characterViewID, true));
            }
        }

        public int ViewID
        {
            get
            {
                return (characterViewID);
            }
        }

        public ConfModel MainModel
        {
            get
            {
                var character_view = Config.Get<ConfCharacterView>(characterViewID, true);
                // Like the bundle getters, a missing view yields null.
                return (character_view != null ? character_view.MainModel : null);
            }
        }

        public ConfActionGroup ActionGroup
        {
            get
            {
                ConfCharacterView character_view = Config.Get<ConfCharacterView>(characterViewID, true);
                // The view's actions are returned only when the view exists and has a
                // character_model; otherwise the caller gets a newly built ConfActionGroup instead
                // of null, a fresh instance on each call.
                if (character_view != null && character_view.character_model != null)
                {
                    return (character_view.actions);
                }
                
                return (new ConfActionGroup());
            }
        }

        public string MainIcon
        {
            get
            {
                // Uses the face icon first and falls back to the view's main icon only when the
                // face icon is null or empty. FaceIcon does its own lookup, so this path looks the
                // view up twice; with no view, both branches give null.
                var face_icon = FaceIcon;
                if (!string.IsNullOrEmpty(face_icon))
                {
                    return (face_icon);
                }
                else
                {
                    var character_view = Config.Get<ConfCharacterView>(characterViewID, true);
                    return (character_view != null ? character_view.MainIcon : null);
                }
            }
        }

        public string FaceIcon
        {
            get
            {
                var character_view = Config.Get<ConfCharacterView>(characterViewID, true);
                return (character_view != null ? character_view.FaceIcon : null);
            }
        }

        public string HairIcon
        {
            get
            {
                var character_view = Config.Get<ConfCharacterView>(characterViewID, true);
                return (character_view.HairIcon);
            }
        }

        public float MainBodyScaleInUi
        {
            get
            {
                var character_view = Config.Get<ConfCharacterView>(characterViewID, true);
                return (character_view.MainBodyScaleInUi);
            }
        }

        public bool GetHairColor(ref FFColor color)
        {
            var character_view = Config.Get<ConfCharacterView>(characterViewID, true);
            return (character_view.GetHairColor(ref color));
        }

        public string GetMainAssetBundle(bool highPoly = true)
        {
            // Resolves the view, then character_model.main, then that ConfModel; a missing link at
            // any step ends in the null return below.
            ConfCharacterView character_view = Config.Get<ConfCharacterView>(characterViewID, true);
            if (character_view != null && character_view.character_model != null)
            {
                ConfModel main_model = Config.Get<ConfModel>(character_view.character_model.main, true);
                if (main_model != null)
                {
                    // Example: highPoly false with bundle_low_poly "" gives bundle_high_poly;
                    // highPoly false with a non-empty low-poly path gives that path; highPoly true
                    // gives bundle_high_poly whatever the low-poly path holds.
                    return (highPoly || string.IsNullOrEmpty(main_model.bundle_low_poly)) ? main_model.bundle_high_poly : main_model.bundle_low_poly;
                }
            }

            return (null);
        }

        public TempList<string> GetChildAssetBundle(bool highPoly = true)
        {
            // The list comes from TempList<string>.Alloc() and is returned as is, even when empty;
            // this method does not release it.
            TempList<string> bundle_list = TempList<string>.Alloc();

            ConfCharacterView character_view = Config.Get<ConfCharacterView>(characterViewID, true);

            if (character_view != null && character_view.character_model != null && character_view.character_model.dresses != null)
            {
                for (int i = 0; i < character_view.character_model.dresses.Length; ++i)
                {
                    // Dress IDs that resolve to no ConfModel are skipped, so the list can be
                    // shorter than dresses: three IDs with one unresolved give two paths, kept in
                    // dresses order.
                    ConfModel dress_model = Config.Get<ConfModel>(character_view.character_model.dresses[i], true);

                    if (dress_model != null)
                    {
                        // As with the main bundle, an empty low-poly path falls back to high poly.
                        bundle_list.Add((highPoly || string.IsNullOrEmpty(dress_model.bundle_low_poly)) ? dress_model.bundle_high_poly : dress_model.bundle_low_poly);
                    }
                }
            }

            return (bundle_list);
        }
    }
}
