/*
 * Plain data holders for one character's look: action and voice maps keyed by int, icon names with
 * a hair colour, and model info with physics and placement values. DataCharacterSkin bundles these
 * with a sex string. CharacterSkinManager creates and fills them, and any part it leaves null
 * stays null.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA;

namespace Client.Character
{
    public class DataCharacterAction
    {
        public Dictionary<int, string> map = new Dictionary<int, string>();

        public DataCharacterAction()
        {

        }
    }

    public class DataCharacterVoice
    {
        public Dictionary<int, string> map = new Dictionary<int, string>();


        public DataCharacterVoice()
        {

        }
    }

    public class DataCharacterIcon
    {
        public string main = null;
        public string hair = null;
        public string face = null;
        public FFColor hairColor = FFColor.white;
    }

    /// <summary>
    /// physicsHeight and physicsRadius start at 0; skin building may overwrite them and the ranking
    /// path scales them. parts holds extra ModelInfo entries keyed by int.
    /// </summary>
    public class DataCharacterModel
    {
        public ModelInfo main;
        public float physicsHeight = 0.0f;
        public float physicsRadius = 0.0f;
        public bool useLod = false;
        public Dictionary<int, ModelInfo> parts = new Dictionary<int, ModelInfo>();

        public CALTAVIA.Fight.CombineType combineType = CALTAVIA.Fight.CombineType.C_None;

        //command#碰撞伤害检测，后期这个数值会通过测距来进行修改

        // command#暂时设定为0.5，约为模型身体的1/5（以身体整体最大的"宽"来计算大体）
        // 这些数值目前只是一个大概，根据不同的模型和配置规则，将来会有不同的赋值方式
        // 目前根据模型的大概身体宽（前后或左右距离）*1/5 
        public float hitRadius = 0.5f;
        public float visualRadius = 0.5f;

        //command#hitOffset为模型相对于场景物件的中心的水平方向的距离偏移

        // command#centerOffset是为了实现某些特定的模型置中而添加的，当导师创建好模型时，
        // 可能模型的中心位点与原点（0,0,0）的位置不一致,那么我们可以通过这个偏移量来实现置中显示
        // command#centerOffset为模型自身的中心在模型垂直方向上的偏移
        public FFVector3 hh_hitOffset = FFVector3.zero;
        public FFVector3 hh_centerOffset = FFVector3.zero;
        public FFVector3 hh_headOffset = FFVector3.zero;      //按照策划的要求，模型自身实现通过hatbone自行处理，这个不是目前所需要的

        public float titleHeight = 2.0f;
    }

    public class DataCharacterSkin
    {
        public DataCharacterModel model = null;
        public DataCharacterIcon icon = null;
        public DataCharacterVoice voice = null;
        public DataCharacterAction action = null;
        public string sex;

        /// <summary>
        /// Returns an empty string when there is no action part or the key is missing, so callers
        /// need no null check.
        /// </summary>
        public string GetAction(int type)
        {
            if (action != null && action.map.ContainsKey(type))
            {
                return action.map[type];
            }
            else
                return "";
        }

        public string GetVoice(int type)
        {
            if (voice != null && voice.map.ContainsKey(type))
            {
                return voice.map[type];
            }
            else
                return "";
        }

        /// <summary>
        /// Unlike the getters, the setters need the part to exist; on a null action or voice they
        /// throw NullReferenceException.
        /// </summary>
        public void SetAction(int type, string a)
        {
            action.map[type] = a;
        }

        public void SetVoice(int type, string eve)
        {
            voice.map[type] = eve;
        }
    }
}
