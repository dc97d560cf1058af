// Plain stand-in for the engine's timeline player (UnityEngine.Playables), for the iTween package
// (MoveAdd, RotateAdd) and for the Standard Assets' FirstPersonController and BlurOptimized.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    /// <summary>While playing, time advances with the frame; a signal that playback passes sends
    /// its message to this object. The host gives the timeline's signals.</summary>
    public class PlayableDirector : Behaviour
    {
        public double time;
        public PlayState state;
        public readonly List<(double second, string method)> signals = new List<(double, string)>();

        public void Play()
        {
            state = PlayState.Playing;
            Engine.Print($"anim {gameObject.name}: timeline from {time}s");
        }
        public void Stop() => state = PlayState.Paused;

        internal override void Tick()
        {
            if (state != PlayState.Playing) return;
            double from = time;
            time += Time.deltaTime;
            foreach ((double second, string method) in signals)
                if (from < second && second <= time) gameObject.SendMessage(method);
        }
    }
}

/// <summary>Moves or turns an object by the amount (degrees for turns) evenly over the seconds.</summary>
public static class iTween
{
    public static void MoveAdd(GameObject target, Vector3 amount, float time) =>
        Engine.Run(target.transform, Steps(time, f => target.transform.localPosition += amount * f));

    public static void RotateAdd(GameObject target, Vector3 amount, float time) =>
        Engine.Run(target.transform, Steps(time, f => target.transform.localRotation *= Quaternion.Euler(amount * f)));

    static IEnumerator Steps(float time, Action<float> step)
    {
        int n = Math.Max(1, (int)Math.Round(time * 60));
        for (int i = 0; i < n; i++)
        {
            step(1f / n);
            yield return null;
        }
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>Walking and looking come from the host; SetPlayerTrans is the game's own addition.</summary>
    public class FirstPersonController : MonoBehaviour
    {
        public void SetPlayerTrans(Transform t)
        {
            transform.position = t.position;
            transform.rotation = t.rotation;
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour { }
}
