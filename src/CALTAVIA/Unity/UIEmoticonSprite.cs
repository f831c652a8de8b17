/*
 * Shows a configured emoticon sprite. The Set*ConfId calls load a frame list, restart it and show
 * its first frame, and OnUpdate moves through the frames as time passes. SetCommonEmoticonId
 * clears the frame list, which stops any running loop before it shows its one sprite.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Sprite showing one emoticon of the configs: a chat or team emoticon plays its frames in a
    /// loop (each frame's durationTime in milliseconds), a common emoticon shows its one sprite.
    /// The atlases are those the configs' Sprite marks name.
    /// </summary>
    public class UIEmoticonSprite : UISprite
    {
        const string ChatAtlas = "atlas_general_emji_tiger";
        const string CommonAtlas = "atlas_general_chat";

        private ConfChatEmoticon.ConfChatEmoticonData[] frames;
        private int frameIndex;
        /// <summary>
        /// Milliseconds spent on the current frame; time past its duration carries into the next
        /// frame.
        /// </summary>
        private float frameTime;

        public void SetChatConfId(int id)
        {
            Play(Config.Get<ConfChatEmoticon>(id));
        }

        public void SetTeamConfId(int id)
        {
            Play(Config.Get<ConfTeamEmoticon>(id));
        }

        public void SetTeamRoomConfId(int id)
        {
            Play(Config.Get<ConfTeamRoomEmoticon>(id));
        }

        public void SetTeamRewardConfId(int id)
        {
            Play(Config.Get<ConfTeamRewardEmoticon>(id));
        }

        public void SetCommonEmoticonId(int id)
        {
            frames = null;
            var conf = Config.Get<ConfCommonEmoticon>(id);
            if (conf != null)
                this.SetSpriteEx(CommonAtlas, conf.spriteName);
        }

        private void Play(ConfChatEmoticon conf)
        {
            frames = conf != null ? conf.dataArray : null;
            frameIndex = 0;
            frameTime = 0f;
            if (frames != null && frames.Length > 0)
                this.SetSpriteEx(ChatAtlas, frames[0].spriteName);
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // A single frame has nothing to cycle through.
            if (frames == null || frames.Length < 2)
                return;
            frameTime += Time.deltaTime * 1000f;
            int last = frameIndex;
            // Catches up several frames after a long update. A durationTime of zero or less stops
            // the loop on that frame. Example: with durations 100 and 100 and frameTime 250, the
            // loop ends back on frame 0 with 50 left, so the sprite is not set again.
            while (frameTime >= frames[frameIndex].durationTime && frames[frameIndex].durationTime > 0)
            {
                frameTime -= frames[frameIndex].durationTime;
                frameIndex = (frameIndex + 1) % frames.Length;
            }
            if (frameIndex != last)
                this.SetSpriteEx(ChatAtlas, frames[frameIndex].spriteName);
        }
    }
}
