/*
 * Creates, on first use, one GameObject named -SingletonManager that is kept across scene loads to
 * host components added by Singleton<T>.Instance.
 */
using UnityEngine;

public class SingletonManager{
    private static GameObject _gameObject = null;

    public static GameObject gameObject{
    	get{
    		if(_gameObject == null){
    			_gameObject = new GameObject("-SingletonManager");
    			GameObject.DontDestroyOnLoad(_gameObject);
	    	}
    		
    		return _gameObject;
    	}
    }    
}
