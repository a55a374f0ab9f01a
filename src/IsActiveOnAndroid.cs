using UnityEngine;

public class IsActiveOnAndroid : MonoBehaviour
{
    [SerializeField]
    private bool _activeOnlyOnAndroid;

    public void Awake()
    {
#if UNITY_ANDROID
        bool isAndroid = true;
#else
        bool isAndroid = false;
#endif
        if (isAndroid != _activeOnlyOnAndroid)
        {
            Destroy(gameObject);
        }    
    }
}
