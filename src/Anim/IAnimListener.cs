/*
 * Declares two observer contracts with the same three hooks, for play, finish and skip. Each hook
 * receives the AnimController and the AnimTemplate involved.
 */
using System.Xml.Serialization;
using Anim.Config;

namespace Anim
{
    public interface IAnimListener
    {
        void OnPlay(AnimController controller, AnimTemplate template);
        void OnFinish(AnimController controller, AnimTemplate template);
        void OnSkip(AnimController controller, AnimTemplate template);
    }

    public interface IAnimStatisticMan
    {
        void OnAnimPlay(AnimController controller, AnimTemplate template);
        void OnAnimFinishPlay(AnimController controller, AnimTemplate template);
        void OnAnimSkipPlay(AnimController controller, AnimTemplate template);
    }
}
