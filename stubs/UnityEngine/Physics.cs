// Stand-in for the engine's physics: colliders as plain components (no physics engine).
namespace UnityEngine
{
    public partial class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public partial class Collision
    {
    }
}
