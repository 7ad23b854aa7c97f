using System.Collections;
using UnityEngine;

public class UITestWithRaces : UITest
{
    protected IEnumerator StartRaceScene()
    {
        yield return WaitScreenAppeared<RaceCutSceneHintController>();
        // Any input dismisses the cut-scene hint; the race objects are awaited only after it
        // closes.
        InputWrapper.anyInput = true;
        yield return WaitScreenDisappeared<RaceCutSceneHintController>();
        yield return WaitFor(new UITest.ObjectAppeared<FinishCheckerOnTick>());
        yield return WaitFor(new UITest.ObjectAppeared<DragHud>());
    }

    /// <summary>
    /// Проверяем экран результатов
    /// 
    /// Чекаем "Продолжить" до тех пор, пока не проверим: последовательность экранов, подтверждение кнопок, 
    /// проигровка анимаций в результатах, отображение статуса бутылка->воронка.
    /// </summary>
    protected IEnumerator CheckWinRaceResultScreen()
    {
        yield return WaitScreenAppeared<SuperBoxController>();
        // Keeps tapping while the content node exists, because several boxes can appear one after
        // another.
        while (null != GameObject.Find("View-SuperBox/Content"))
        {
            yield return WaitScreenAppeared<SuperBoxController>();
            // close screen
            yield return Press("View-SuperBox/Content");
			// Gives the tap time to take effect before the content node is looked up again.
			yield return new WaitForSeconds(0.5f);
        }
        yield return StartCoroutine(CloseResults());
        yield return StartCoroutine(CloseRewards());
    }

    protected IEnumerator CloseResults()
    {
        yield return WaitScreenAppeared<RaceResultScreenController>();
        // close screen
        yield return Press("Label-BtnContinue");
    }

    protected IEnumerator CloseRewards()
    {
        yield return WaitScreenAppeared<RaceRewardsScreenController>();
        // close screen
        yield return Press("CommonButtons/Label-BtnContinue");
    }

    /// <summary>
    /// Поиск кнопок и нажатие на них
    /// </summary>
    protected IEnumerator RunRaceOnPerfects()
    {
        var hud = FindObjectOfType<DragHud>();
        // wait shown
        yield return WaitFor(() => hud.Shown);
        var playerController = FindObjectOfType(typeof(DragPlayerController)) as DragPlayerController;

        // click gas
        yield return Press("Hud/Button-Accelerator");
        // Waits some fixed ticks after pressing gas before shifting, so early RPM readings are not
        // acted on.
        yield return WaitFor(() => playerController.CurrentFixedTick > 250);

        // при перепинке не срабатываeт
        while (!playerController.IsEnded && !playerController.EngineBlown && hud.isActiveAndEnabled)
        {
            yield return new WaitForFixedUpdate();
            // Shifts on PERFECT and also on OVERREV, so a missed perfect window still ends in a
            // shift.
            if (hud.RpmGrade == Grade.PERFECT || hud.RpmGrade == Grade.OVERREV)
            {
                yield return Press("Hud/Button-Gear");
            }
        }
    }
}
