/*
 * Raised as HostPlayerChangeAvatar, this holds the hero that was the host player's avatar before
 * the change, as passed in.
 */
using UnityEngine;

using Metadata;
using Unique;

namespace CALTAVIA.Fight
{
    public class HostPlayerChangeAvatarEvent : Client.StageEvent
    {
        public readonly Client.Character.Hero PreAvatar;
        public HostPlayerChangeAvatarEvent(Client.Character.Hero perAvatar)
            : base(Metadata.StageEventType.HostPlayerChangeAvatar)
        {
            this.PreAvatar = perAvatar;
        }
    }
}
