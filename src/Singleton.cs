/*
 * Gives a component type one shared static instance. The constructor records the newest object
 * made, and Instance adds the component to the persistent SingletonManager object when none is
 * recorded yet. ExecuteAfterCoroutine runs a coroutine on that component and calls the action once
 * the coroutine finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T:class{
 
	protected static T _instance;

	public Singleton() {
		_instance = this as T;
	}

    public static T Instance{
    	get{
    		if(_instance == null){
    			_instance = SingletonManager.gameObject.AddComponent(typeof(T)) as T;
			}
    		return _instance;
    	}
    }

    public static void Instantiate(){
        _instance = Instance;
    }

	public void ExecuteAfterCoroutine(IEnumerator coroutine, Action action) { StartCoroutine(ExecuteAfterCoroutineActual(coroutine, action)); }

    public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, Action action) {
        yield return StartCoroutine(coroutine);
        action();
    }

}
