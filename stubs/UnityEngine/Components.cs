// Stand-in for the Unity 5 engine's components: colliders (boxes around the transform's position),
// renderer, material, camera and audio. They hold values only: nothing is drawn or heard; a clip that
// doesn't loop ends after its length.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool Overlaps(BoxCollider other)
        {
            var d = transform.position + center - other.transform.position - other.center;
            return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y
                && Math.Abs(d.z) * 2 < size.z + other.size.z;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Texture : Object { }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool playOnAwake, loop;
        public bool isPlaying { get; private set; }
        float playedTime;

        public void Play()
        {
            isPlaying = true;
            playedTime = 0;
        }

        public void Stop() => isPlaying = false;

        void Awake()
        {
            if (playOnAwake) Play();
        }

        // A clip that doesn't loop ends after its length.
        void Update()
        {
            if (isPlaying && !loop && (playedTime += Time.deltaTime) >= clip.length) Stop();
        }
    }
}
