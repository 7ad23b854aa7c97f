/*
 * Lets a gamepad or keyboard drive the smiles panel: while UI input is enabled, a navigation
 * direction first selects the first child Selectable, then follows its explicit navigation links,
 * staying put when there is no link, and releasing the left stick or Return presses the selected
 * control.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragHudSmilesNavigation : MonoBehaviour
{
    [Inject]
    private UIManager uiManager;

    private Selectable current;
    // Use this for initialization
    void Start()
    {
        DependencyInjector.Inject(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (!uiManager.IsInputEnabled)
        {
            return;
        }

        var direction = GamepadInput.UINavigation();
        if (direction != Vector2.zero)
        {
            if (current == null)
            {
                current = GetComponentInChildren<Selectable>();
            }
            else
            {
                current = current.navigation.GetExplicitSelectable(direction) ?? current;
            }
            current.Select();
        }

        if (current != null)
        {
            if (GamepadInput.GetUp(GamepadInput.Button.LeftStick) || Input.GetKeyUp(KeyCode.Return))
            {
                current.SimulatePress();
            }
        }
    }
}
