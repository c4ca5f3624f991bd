// Stand-in for the on-screen joystick control (outside code): it raises OnValueChanged with the
// stick's direction.
using UnityEngine;
using UnityEngine.Events;

public class Joystick : MonoBehaviour
{
    public class JoystickEvent : UnityEvent<Vector2> { }

    public JoystickEvent OnValueChanged = new JoystickEvent();
}
