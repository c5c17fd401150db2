/*
 * Builds each scene's objects in code, in build-index order: Loading is 0, Menu is 1, and Level 1
 * to 12 are 2 to 13, all built by BuildLevel. Fill uses reflection to give each null public
 * GameObject or Component field of a script a new object of its own. That way scripts find their
 * references as the editor would have set them. BuildLevel first lays out the rings and then fills
 * General. It next adds tweens and labels and gives each of the four drones a DroneControl child
 * whose stats come from the matching row of DroneStats. The build actions only create objects;
 * Load wakes the scripts afterwards.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes by build index, set up as the editor would: each script on its object with
/// its public fields filled.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The array index is the build index, so "Level 3" is at index 4.
    /// </summary>
    public static readonly (string name, Action build)[] All =
        new (string, Action)[] { ("Loading", () => Add<Loading>("Loading")), ("Menu", BuildMenu) }
            .Concat(Enumerable.Range(1, 12).Select(n => ("Level " + n, (Action)BuildLevel))).ToArray();

    // speed, leftrightspeed, maxheight (world y) and upspeed of drones 1 to 4, rising as the menu's stat bars do
    static readonly float[,] DroneStats = { { 10, 8, 45, 5 }, { 15, 12, 65, 7 }, { 20, 16, 85, 9 }, { 25, 20, 110, 11 } };

    /// <summary>
    /// The order drone1 to drone4 matches the rows of DroneStats.
    /// </summary>
    public static GameObject[] Drones(General general) => new[] { general.drone1, general.drone2, general.drone3, general.drone4 };

    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>Fills each empty public field with a new object of its type named after the field.</summary>
    static void Fill(object script)
    {
        // Fields that are already set, such as the ring array assigned before Fill, keep their
        // value; arrays and value types never match these type tests.
        foreach (var field in script.GetType().GetFields())
            if (field.GetValue(script) == null && (field.FieldType == typeof(GameObject) || field.FieldType.IsSubclassOf(typeof(Component))))
            {
                var obj = new GameObject(field.Name);
                field.SetValue(script, field.FieldType == typeof(GameObject) ? obj : obj.AddComponent(field.FieldType));
                // Panels start hidden at alpha 0 with a TweenAlpha, so a script's PlayForward
                // shows them at its to value of 1.
                if (field.FieldType == typeof(UIPanel))
                {
                    obj.AddComponent<TweenAlpha>();
                    obj.GetComponent<UIPanel>().alpha = 0;
                }
            }
    }

    static void Tween<T>(params Component[] widgets) where T : UITweener
    {
        foreach (var w in widgets)
            w.gameObject.AddComponent<T>();
    }

    static void BuildMenu()
    {
        var menu = Add<Menu>("Menu");
        Fill(menu);
        Add<AdmobInterstitial>("AdmobInterstitial");
    }

    static void BuildLevel()
    {
        var general = Add<General>("General");
        // The sixteen rings stand at height 30, 40 units apart along z, so ring1 is at (0, 30,
        // 40); the tag and Collider are what the trigger handling receives.
        general.checkpoints = Enumerable.Range(1, 16).Select(i =>
        {
            var ring = Add<CheckPointCircleRotation>("ring" + i).gameObject;
            ring.tag = "checkpoint";
            ring.AddComponent<Collider>();
            ring.transform.position = new Vector3(0, 30, 40 * i);
            return ring;
        }).ToArray();
        Fill(general);
        // The controls panel is the one panel visible from the start, overriding the 0 that Fill
        // gave it.
        general.controlspanel.alpha = 1;
        Tween<TweenRotation>(general.levelcompletedsprite, general.gameoversprite, general.quitgamesprite);
        Tween<TweenPosition>(general.menusprite, general.reloadsprite);
        Tween<TweenAlpha>(general.menusprite, general.reloadsprite);
        general.menusprite.alpha = general.reloadsprite.alpha = 0;
        general.maxheightlabel.AddComponent<UILabel>().text = "MAX HEIGHT";
        general.sound.AddComponent<AudioSource>().Play();
        var crashed = Add<UILabel>("crashedsprite");
        crashed.text = "CRASHED";
        Tween<TweenScale>(crashed);
        var drones = Drones(general);
        for (int i = 0; i < drones.Length; i++)
        {
            drones[i].transform.position = new Vector3(0, 20, 0);
            drones[i].AddComponent<Rigidbody>();
            var collisions = drones[i].AddComponent<Collisions>();
            collisions.controls = general.controlspanel;
            collisions.crashedsprite = crashed;
            // Each body is a separate child object, such as drone1body, that carries the tilt
            // while the drone carries position and heading. The parent link means a hidden drone
            // also hides its body from the Find calls.
            var body = Add<DroneControl>(drones[i].name + "body");
            body.transform.parent = drones[i].transform;
            body.dronecopter = drones[i];
            body.speed = DroneStats[i, 0];
            body.leftrightspeed = DroneStats[i, 1];
            body.maxheight = DroneStats[i, 2];
            body.upspeed = DroneStats[i, 3];
            Fill(body);
        }
    }
}
