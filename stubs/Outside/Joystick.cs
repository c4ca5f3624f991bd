// Stand-in for the on-screen joystick control (outside code): it raises OnValueChanged with the
// stick's direction every frame while it is held, and once with (0, 0) when it is let go. The
// stick is held by clicking its buttons Up, Down, Left and Right, and let go with Stop.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Joystick : MonoBehaviour
{
    public class JoystickEvent : UnityEvent<Vector2> { }

    public JoystickEvent OnValueChanged = new JoystickEvent();
    private Vector2 held;

    private void Start()
    {
        Bind("Up", new Vector2(0, 1));
        Bind("Down", new Vector2(0, -1));
        Bind("Left", new Vector2(-1, 0));
        Bind("Right", new Vector2(1, 0));
        Bind("Stop", new Vector2(0, 0));
    }

    private void Bind(string name, Vector2 direction)
    {
        transform.Find(name).GetComponent<Button>().onClick.AddListener(() =>
        {
            held = direction;
            if (direction.magnitude == 0) OnValueChanged.Invoke(direction);
        });
    }

    private void Update()
    {
        if (held.magnitude != 0) OnValueChanged.Invoke(held);
    }
}
