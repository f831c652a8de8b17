/*
 * Shows a dialogue speaker's name in a label and, on request, a 3D model rendered into a UI
 * texture. Show calls ShowName first, which switches the render texture off, and only then turns
 * it back on, so calling ShowName alone leaves just the name visible. The model and its root
 * GameObject are built on the first Show and reused on later calls. Update advances the model
 * every frame, DestroyCharacter releases it, and Destroy also tears down the render texture.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;
using Client.Character;

namespace CALTAVIA.Game
{
    public class GUICharacterModel : MonoBehaviour
    {
        public UIRenderToTexture renderToTexture;
        public UILabel lblname;
        GameObject root;
        DemoModel demoModel;

        public void Show(ConfModelForDialogue modelInfo, bool onLeftSide)
        {
            if (modelInfo == null) return;

            ShowName(modelInfo);

            // Must come after ShowName, which switches the render texture off.
            renderToTexture.SetActiveEx(true);

            // The model and the root are created together once and then reused; DestroyCharacter
            // sets both to null, so the next Show builds them again.
            if (demoModel == null)
            {
                root = new GameObject("renderModel");
                demoModel = new DemoModel("DemoModel");
                demoModel.SetParent(root.transform, false);

                renderToTexture.Set3dObject(root, "hero_portrait");
            }

            demoModel.ShowModel(modelInfo, onLeftSide);
        }

        public void ShowName(ConfModelForDialogue modelInfo)
        {
            renderToTexture.SetActiveEx(false);

            if (modelInfo == null)
            {
                lblname.SetTextEx(string.Empty);
                return;
            }

            // An unknown model id leaves the label's previous text in place.
            ConfCharacterModel cm = Config.Get<ConfCharacterModel>(modelInfo.modelID);
            if (cm != null)
            {
                if (cm.IsHostPlayer)
                {
                    // When RoleMan exists but the player has no role name yet, the configured name
                    // is shown; if RoleMan itself is missing, the host player's name is read
                    // instead.
                    if (Bean<RoleMan>.Instance != null && !Bean<RoleMan>.Instance.HasRoleName())
                    {
                        lblname.SetTextEx(Locale.L(cm.name));
                    }
                    else
                    {
                        var hostPlayerInfo = Client.PlayerInfoManager.Instance.GetHostPlayerInfo();
                        lblname.SetTextEx(hostPlayerInfo.Name);
                    }
                }
                else
                {
                    // A battle friend takes the current dungeon's recommended player name when
                    // both a dungeon and a recommendation exist; otherwise it falls through to the
                    // configured name.
                    if (cm.IsBattleFriend)
                    {
                        if (Singleton<DataRun>.Instance.dungeons.curDungeon != null && Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player != null)
                        {
                            lblname.SetTextEx(Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player.rolename);
                            return;
                        }
                    }
                    lblname.SetTextEx(Locale.L(cm.name));
                }
            }
        }

        void Update()
        {
            if (demoModel != null) demoModel.Tick(Time.deltaTime);
        }

        public void DestroyCharacter()
        {
            if (demoModel != null)
            {
                demoModel.Destroy();
                demoModel = null;
                
                root.DestroyEx();
                root = null;
            }
        }

        public void Destroy()
        {
            DestroyCharacter();
            renderToTexture.DestroyEx();
            renderToTexture = null;
        }
    }
}
