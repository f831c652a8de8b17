/*
 * Lists game-wide events, from login and app updates through battle entry, completion and restart,
 * to weddings, a language change and quitting.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public enum GameEventType
    {
        UserLogin,
        UpdateApp,
        UserLogout,
        RoleLogin,
        EnterBattle,
        CompleteBattle,
        CompleteAward,
        InterruptBattle,
        BackToMainCity,
        SwitchToRoleLogin,
        ChangeStage,
        Quit,
        EnterFakeTutorialBattle,
        RestartBattle,
        StartCoopBattle,
        DeadEffect,
        EnterWedding,
        ExitWedding,
        ChangeLang,
        BackToLogin,
    }
}
