/*
 * Holds a sprite array assigned in the Inspector.
 */
using UnityEngine;

public class CardViewSpritesData : MonoBehaviour
{
    public Sprite[] Sprites;
}
