using UnityEngine;

public class LootItem : MonoBehaviour
{
}
