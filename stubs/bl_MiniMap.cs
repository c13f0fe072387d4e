// Stand-in for the minimap asset: it draws nothing and only holds the object that the map follows.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}
