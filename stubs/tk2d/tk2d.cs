// Stand-in for 2D Toolkit (sprite renderer): sprites keep their colour and sprite id; nothing is
// drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	public int spriteId { get; private set; }

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dCamera : MonoBehaviour
{
}
