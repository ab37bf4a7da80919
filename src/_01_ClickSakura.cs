/*
 * Places a Sakura copy at each left-click position, reusing inactive copies from a queue before
 * creating new ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class _01_ClickSakura : MonoBehaviour {
    public GameObject Sakura;
    public int initailsize = 3;
    private Queue<GameObject> _pool = new Queue<GameObject>();

    void Awake()
    {
        for (int i = 0; i<initailsize;i++)
        {
            GameObject _go = Instantiate(Sakura);
            _pool.Enqueue(_go);
            _go.SetActive(false);
        }
    }

    void Update()
    {
        if( Input.GetMouseButtonDown(0))
        {
            Vector2 _moveTo = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The Vector2 drops the depth returned by ScreenToWorldPoint, so the copy is placed at
            // z = 0.
            ReUse(new Vector3(_moveTo.x,_moveTo.y,0));
        }
    }

    public void ReUse(Vector3 position)
    {
        if (_pool.Count > 0)
        {
             GameObject _go = _pool.Dequeue();
            _go.transform.position = position;
            _go.SetActive (true);
        }
        else
        {
            // When the pool is empty, a fresh copy is created. It stays active and joins the queue
            // only if it is later passed to Recovery.
            GameObject _go = Instantiate(Sakura);
            _go.transform.position = position;
        }
    }

    /// <summary>
    /// Nothing in this class calls Recovery; copies come back to the pool only through outside
    /// callers.
    /// </summary>
    public void Recovery(GameObject recovery)
    {
        _pool.Enqueue(recovery);
        recovery.SetActive(false);
    }
}
