// Stand-in for the game's scenes, which the engine's editor holds: the objects and inspector values
// that the scripts look up. A style, texture or clip field gets one named after the field.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
    {
        ["startUpScene"] = () => Script<StartUpSoundController_Script>(new GameObject("StartUpController")),
        ["mainMenuScene"] = () => Script<MainMenuController_Script>(new GameObject("MainMenuController")),
        ["settingScene"] = () => Script<settingSoundVolumeController_Script>(new GameObject("SettingController")),
        ["carGarageScene"] = Garage,
        ["levelScene"] = () => Script<LevelController_Script>(new GameObject("LevelController")),
        ["loadingScene"] = () => Script<LoadingScript>(new GameObject("Loading")),
        ["gameOverScene"] = () => Script<GameOverController_Script>(new GameObject("GameOverController")),
    };

    static T Script<T>(GameObject go) where T : MonoBehaviour, new()
    {
        T script = go.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (field.GetValue(script) == null)
            {
                if (field.FieldType == typeof(GUIStyle))
                    field.SetValue(script, new GUIStyle { name = field.Name });
                else if (field.FieldType == typeof(Texture))
                    field.SetValue(script, new Texture { name = field.Name });
                else if (field.FieldType == typeof(AudioClip))
                    field.SetValue(script, new AudioClip { name = field.Name });
            }
        return script;
    }

    static GameObject Body(string name, string tag, bool trigger)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.AddComponent<Collider>().isTrigger = trigger;
        return go;
    }

    static void Garage()
    {
        GarageController_Script garage = Script<GarageController_Script>(new GameObject("GarageController"));
        garage.grageCarsArray = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject car = Body("garageCar" + (i + 1), "Untagged", false);
            car.transform.localPosition = new Vector3(-29.47121f, -11.43495f, -79.96838f);
            Script<GarageCar_Script>(car);
            car.SetActive(false);
            garage.grageCarsArray[i] = car;
        }
        GameObject target = Body("garageTarget", "Untagged", false);
        target.transform.position = new Vector3(-29.47121f, -11.43495f, -59.96838f);
        Script<GarageTarget2Controller_Script1>(target);
        garage.targetArray = new[] { target };
    }
}
