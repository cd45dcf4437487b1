// Stand-ins for outside code that can't be had here, each with only the members that the game's scripts call:
// Unity Ads (an ad service: ready once initialised, every ad is watched to the end), AppLovin (an ad SDK: does
// nothing), the AppAdvisory rate-us popup (prints that its window opens), Realistic Car Controller (car physics:
// its fields only), Energy Bar (keeps its value) and iTween (sets the local axis that its hash names at once).
using System.Collections;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady(string placementId = null) => initialized;

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace AppAdvisory.VSRATE
{
    public class RateUsManager
    {
        public static void ShowRateUsWindows() => Console.WriteLine("rate us window");
    }
}

public class AppLovin
{
    public static void SetSdkKey(string key)
    {
    }

    public static void InitializeSdk()
    {
    }
}

public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();
    public bool useAutomaticGear, useSteeringWheelForSteering, useAccelerometerForSteering;
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
}

public class EnergyBar : MonoBehaviour
{
    public int valueCurrent;

    public void SetValueCurrent(int value) => valueCurrent = value;
}

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeOutQuad
    }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var p = target.transform.localPosition;
        target.transform.localPosition = new Vector3(Axis(args, "x", p.x), Axis(args, "y", p.y), Axis(args, "z", p.z));
    }

    static float Axis(Hashtable args, string axis, float current) => args.ContainsKey(axis) ? Convert.ToSingle(args[axis]) : current;
}
