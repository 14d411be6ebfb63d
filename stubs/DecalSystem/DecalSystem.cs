// Stand-in for the Edelweiss decal system (decal renderer): its components, and the factories that make the mesh renderers; nothing is drawn.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
    public class DecalProjectorComponent : MonoBehaviour { }

    public class DecalProjectorGroup : MonoBehaviour { }

    public class SkinnedDecalProjectorComponent : MonoBehaviour { }

    public class SkinnedDecalProjectorGroup : MonoBehaviour { }

    public class DecalsMeshRenderer : MonoBehaviour { }

    public class SkinnedDecalsMeshRenderer : MonoBehaviour { }

    // When it starts, makes its mesh renderer on a child object through the subclass's factory and keeps it.
    public abstract class Decals : MonoBehaviour
    {
        public DecalsMeshRenderer decalsMeshRenderer;

        protected abstract DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject);

        private void Start()
        {
            GameObject child = new GameObject("Decals Mesh Renderer");
            child.transform.parent = transform;
            decalsMeshRenderer = AddDecalsMeshRendererComponentToGameObject(child);
        }
    }

    public abstract class SkinnedDecals : MonoBehaviour
    {
        public SkinnedDecalsMeshRenderer skinnedDecalsMeshRenderer;

        protected abstract SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject);

        private void Start()
        {
            GameObject child = new GameObject("Skinned Decals Mesh Renderer");
            child.transform.parent = transform;
            skinnedDecalsMeshRenderer = AddSkinnedDecalsMeshRendererComponentToGameObject(child);
        }
    }
}
