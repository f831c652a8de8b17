/*
 * Shows one appearance option from GUICreateRoleAppearance.StyleData. Hair and face options show
 * their icon sprite with empty text. Voice options show their localized name with the sprite
 * hidden, and any other object shows neither.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICreateRoleStyleItem : UILayoutViewItem
    {
        public UISprite bg;
        public UILabel desc;

        /// <summary>
        /// Declines entries whose obj is an FFColor and accepts every other StyleData.
        /// </summary>
        public override bool IsRightItemForData (object d, int level)
        {
            GUICreateRoleAppearance.StyleData styleData = d as GUICreateRoleAppearance.StyleData;
            return !(styleData.obj is FFColor);
        }

        protected override void OnItemDataUpdated (int index, object data)
        {
            // A null entry leaves whatever the item showed for its previous data.
            if (data == null)
                return;

            GUICreateRoleAppearance.StyleData item = data as GUICreateRoleAppearance.StyleData;
            // Only the voice branch activates desc; the hair and face branches just clear its
            // text, so a reused item keeps desc in whatever active state it had before.
            if (item.obj is ConfRoleHair) {
                var hairData = item.obj as ConfRoleHair;
                this.desc.SetTextEx ("");
                this.bg.SetActiveEx (true);
                this.bg.SetSpriteEx (hairData.hair_icon_path_back);
            } else if (item.obj is ConfRoleFace) {
                var faceData = item.obj as ConfRoleFace;
                this.desc.SetTextEx ("");
                this.bg.SetActiveEx (true);
                this.bg.SetSpriteEx (faceData.face_icon_path);
            } else if (item.obj is ConfRoleVoiceBag) {
                var voiceData = item.obj as ConfRoleVoiceBag;
                this.desc.SetActiveEx (true);
                this.desc.SetTextEx (Locale.L (voiceData.name));
                this.bg.SetActiveEx (false);
            } else {
                this.desc.SetTextEx ("");
                this.bg.SetActiveEx (false);
            }
        }
    }
}
