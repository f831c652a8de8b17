/*
 * Enumerates media player results and player states, with separate results for finishing one round
 * and finishing all rounds.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public enum MediaPlayerResult
    {
        LoadSuccess,
        PlayFinishedOneRound,
        PlayFinishedAll,
        Error,
        StartPlay
    }
    public enum MediaPlayerState
    {
        NOT_READY,
        READY,
        END,
        PLAYING,
        PAUSED,
        STOPPED,
        ERROR
    }
}
