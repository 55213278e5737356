/*
 * Empty MonoBehaviour that declares IAdsManager and adds no members.
 */
using UnityEngine;

namespace zalsario
{
public class AdMobAppManager : MonoBehaviour, IAdsManager {
}
}
