/*
 * Calls Recovery on the GameControl object's _01_ClickSakura, passing its own GameObject, once
 * recoveryTime seconds have passed since it was enabled.
 */
using UnityEngine;

public class _02_Sakura : MonoBehaviour {
    public float recoveryTime;
    private float _timer;
	
    void OnEnable()
    {
        _timer = Time.time;
    }

    void Update()
    {
        if (Time.time> _timer + recoveryTime)
        {
            GameObject.Find("GameControl").GetComponent<_01_ClickSakura>().Recovery(gameObject);  
        }
   }

}
