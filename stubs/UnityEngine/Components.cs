// Stand-in for Unity's built-in components and assets (UnityEngine): placeholders for art and
// sound, AudioSource, SpriteRenderer, Animator, colliders and Physics, StateMachineBehaviour,
// and Social. They keep what they are given; only the members the project calls.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public class StateMachineBehaviour : Object { }
    public class Camera : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    /// <summary>A circle on the x-z plane around its object, of half its larger scale.</summary>
    public class Collider : Component
    {
        internal float Radius => Mathf.Max(Mathf.Abs(transform.localScale.x), Mathf.Abs(transform.localScale.y)) / 2;
    }

    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider a, Collider b)
        {
            Runtime.ignored.Add((a, b));
            Runtime.ignored.Add((b, a));
            Runtime.EndContact(a, b);
        }
    }

    public static class Social
    {
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }
}
