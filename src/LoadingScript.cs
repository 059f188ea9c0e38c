using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LoadingScript : MonoBehaviour
{
	
	//Name of Our Level
	string loadLevel;

	
	//Our Start function will begin before any Update functions are called
	IEnumerator Start()
	{
		// Only "LevelNumer" values 1 to 4 map to a scene name here.
		int levelToLoad = PlayerPrefs.GetInt("LevelNumer");
		if (levelToLoad ==1)
			loadLevel = "gamePlayScene 1";
		else if (levelToLoad ==2)
			loadLevel = "gamePlayScene 2";
		else if (levelToLoad ==3)
			loadLevel = "gamePlayScene 3";
		else if (levelToLoad ==4)
			loadLevel = "gamePlayScene 4";
		
		print (loadLevel);
		 AsyncOperation async = Application.LoadLevelAsync(loadLevel);
		// Yielding the operation keeps this coroutine running until the scene load finishes.
		yield return async;
	}
}
