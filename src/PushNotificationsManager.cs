using UnityEngine;
#if UNITY_IOS
#endif

public class PushNotificationsManager : MonoBehaviour {

	
}
