using UnityEngine;

/// <summary>
/// One stage mark of an event roadmap: a check when done, highlighted when current, otherwise its
/// number.
/// </summary>
public class RaceStage : MonoBehaviour
{
    [SerializeField]
    private GameObject doneGO;
    [SerializeField]
    private GameObject currentGO;
    [SerializeField]
    private GameObject numberGO;

    public void SetDone()
    {
        Show(doneGO);
    }

    public void SetCurrent()
    {
        Show(currentGO);
    }

    public void SetNumber()
    {
        Show(numberGO);
    }

    private void Show(GameObject shown)
    {
        doneGO.SetActive(doneGO == shown);
        currentGO.SetActive(currentGO == shown);
        numberGO.SetActive(numberGO == shown);
    }
}
