// Stand-in for the game's scenes, which the engine's editor holds: the objects and inspector values
// that the scripts look up. A style, texture or clip field gets one named after the field.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each entry builds one scene's objects. Engine.Load removes every object not kept across loads
/// and then calls the entry. Scripts added here get their Start on the next frame, so fields set
/// after Script are in place before Start runs.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keys must match the names scenes are loaded by exactly, space included; the four
    /// gamePlayScene entries all build the same race.
    /// </summary>
    public static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
    {
        ["startUpScene"] = () => Script<StartUpSoundController_Script>(new GameObject("StartUpController")),
        ["mainMenuScene"] = () => Script<MainMenuController_Script>(new GameObject("MainMenuController")),
        ["settingScene"] = () => Script<settingSoundVolumeController_Script>(new GameObject("SettingController")),
        ["carGarageScene"] = Garage,
        ["levelScene"] = () => Script<LevelController_Script>(new GameObject("LevelController")),
        ["loadingScene"] = () => Script<LoadingScript>(new GameObject("Loading")),
        ["gamePlayScene 1"] = Race,
        ["gamePlayScene 2"] = Race,
        ["gamePlayScene 3"] = Race,
        ["gamePlayScene 4"] = Race,
        ["gameOverScene"] = () => Script<GameOverController_Script>(new GameObject("GameOverController")),
    };

    static T Script<T>(GameObject go) where T : MonoBehaviour, new()
    {
        // Adds the script, then fills each public instance field that is still null and whose type
        // is exactly GUIStyle, Texture or AudioClip with a new object named after the field, so
        // printed GUI items and audio lines show the field name. Fields already set by their
        // initializers, and fields of other types, stay as they are.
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
        // A named, tagged object with a collider: a trigger for checkpoints and the finish line,
        // solid for cars and the garage target.
        GameObject go = new GameObject(name) { tag = tag };
        go.AddComponent<Collider>().isTrigger = trigger;
        return go;
    }

    static void Garage()
    {
        GarageController_Script garage = Script<GarageController_Script>(new GameObject("GarageController"));
        // Six garage cars share one spot and all start inactive.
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
        // The target stands 20 units further along z than the cars: -59.97 against -79.97.
        target.transform.position = new Vector3(-29.47121f, -11.43495f, -59.96838f);
        Script<GarageTarget2Controller_Script1>(target);
        garage.targetArray = new[] { target };
    }

    // The race's loop: a circle, raced clockwise from the start and finish line at angle 0, with
    // checkpoint n at 40n degrees facing the way of the race.
    static GameObject Place(GameObject go, float angle)
    {
        // Converts the angle in degrees to a point on a circle of radius 100 round the origin: 0
        // gives (0, 0, 100), and checkpoint 1 at 40 gives about (64.28, 0, 76.6).
        double a = angle * Math.PI / 180;
        go.transform.position = new Vector3((float)(100 * Math.Sin(a)), 0, (float)(100 * Math.Cos(a)));
        // Yaw is 90 more than the angle, which makes forward the circle's tangent. The % 360 keeps
        // it under 360, so checkpoint 8 at 320 gets 50, not 410.
        go.transform.eulerAngles = new Vector3(0, (90 + angle) % 360, 0);
        return go;
    }

    static void Race()
    {
        Script<Timer_Script>(new GameObject("Timer"));
        Script<PauseController_Script>(new GameObject("Pause"));
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.AddComponent<Camera>();
        Script<CameraSmoothFollow_Script>(mainCamera);
        new GameObject("frontCamera").AddComponent<Camera>();

        // Index 0 is the start point and index n is checkpoint n, so the player cars'
        // checkpointsArray has nine entries, unlike the checkPoints tag list, which holds only the
        // eight checkpoints.
        Transform[] points = new Transform[9];
        points[0] = Place(new GameObject("startPoint"), 0).transform;
        for (int n = 1; n <= 8; n++)
        {
            // The single-digit names checkPoint01 to checkPoint08 make ordinal name order match
            // track order for SortingGO_Script.
            GameObject checkPoint = Place(Body("checkPoint0" + n, "checkPoints", true), 40 * n);
            Script<CheckPoint_Script>(checkPoint);
            points[n] = checkPoint.transform;
        }
        // The finish line, the start point and every car share the spot at angle 0.
        Script<FinishLineController_Script>(Place(Body("FinishLine", "Untagged", true), 0));

        GameObject[] playerCars = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject car = Place(Body("playerCar" + (i + 1), "playerCar", false), 0);
            car.AddComponent<Rigidbody>();
            PlayerCar_Script script = Script<PlayerCar_Script>(car);
            // Wheels are separate inactive objects, so they are absent from look and from
            // GameObject.Find and are reached only through the car script.
            script.FrontLeftWheel = Wheel(car.name + "_FrontLeftWheel");
            script.FrontRightWheel = Wheel(car.name + "_FrontRightWheel");
            script.checkpointsArray = points;
            Script<SoundController_Script>(car);
            car.SetActive(false);
            playerCars[i] = car;
        }

        // Enemy i gets drivers[i]: cars 1 to 5 get AI_Script1, AI_Script, AI_Script2, AI_Script3
        // and AI_Script3, along with tags enemyCar1 to enemyCar5, which CheckPoint_Script reads.
        Func<GameObject, AI_Script>[] drivers = { g => Script<AI_Script1>(g), g => Script<AI_Script>(g), g => Script<AI_Script2>(g), g => Script<AI_Script3>(g), g => Script<AI_Script3>(g) };
        GameObject[] enemyCars = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            enemyCars[i] = Place(Body("Enemy_AICar0" + (i + 1), "enemyCar" + (i + 1), false), 0);
            drivers[i](enemyCars[i]);
        }

        // Built last, after all cars exist; its arrays are filled before its Start on the next
        // frame.
        carsController_Script cars = Script<carsController_Script>(new GameObject("CarsController"));
        cars.playerCarArray = playerCars;
        cars.enemyCarArray = enemyCars;
    }

    // A wheel of an inactive car, inactive with it.
    static WheelCollider Wheel(string name)
    {
        GameObject wheel = new GameObject(name);
        wheel.SetActive(false);
        return wheel.AddComponent<WheelCollider>();
    }
}
