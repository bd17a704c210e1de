// Stand-in for the Unity engine's built-in components and textures: plain physics on the ground
// plane y = 0 with sphere colliders, a top-down camera, GUI elements that hold what they show.
// Only what the scripts of src/ and the start call. Not Unity's code.
namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        // A pixel off the texture is not drawn.
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && x < width && y >= 0 && y < height)
            {
                pixels[y * width + x] = color;
            }
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[y * width + x];
        }

        public void Apply()
        {
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture2D texture;
        public Rect pixelInset;
        public Color color;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        // Each copy gets a material of its own.
        internal override Component Copy(GameObject owner)
        {
            Renderer copy = (Renderer)base.Copy(owner);
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Mass 1, applied over one 0.02 s step, as Unity's default force mode.
        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * 0.02f;
        }
    }

    // A sphere of radius about the object's position.
    public class Collider : Component
    {
        public float radius = 0.5f;

        internal bool Touches(Collider other)
        {
            return (transform.position - other.transform.position).magnitude <= radius + other.radius;
        }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;

        // Moves and stops on the ground, then tells the scripts of each collider it touches.
        public void Move(Vector3 motion)
        {
            Vector3 position = transform.position + motion;
            isGrounded = position.y <= radius;
            if (isGrounded)
            {
                position.y = radius;
            }
            transform.position = position;
            foreach (GameObject o in Engine.scene.ToArray())
            {
                Collider other = (Collider)o.GetComponent(typeof(Collider));
                if (other != null && other != this && Touches(other))
                {
                    Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { gameObject = o });
                }
            }
        }
    }

    // Looks straight down from its position, 20 pixels to a unit.
    public class Camera : Behaviour
    {
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(Screen.width / 2 + (position.x - eye.x) * 20, Screen.height / 2 + (position.z - eye.z) * 20, eye.y - position.y);
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject;
    }
}
