// Stand-ins for the VK and Facebook sign-in services: no service is reached; Login() stands for a
// completed login and raises OnLogin.
using System;
using UnityEngine;

public class VkontakteManager : MonoBehaviour
{
    public event Action OnLogin;
    public void Login() { if (OnLogin != null) OnLogin(); }
}

public class FacebookManager : MonoBehaviour
{
    public event Action OnLogin;
    public void Login() { if (OnLogin != null) OnLogin(); }
}
