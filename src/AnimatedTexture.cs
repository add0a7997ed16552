using UnityEngine;

[System.Serializable]
public class AnimatedTexture : MonoBehaviour
{
    public int rowNumber;
    public int columns = 4;
    public int rows = 2;
    public float framesPerSecond = 10;
    public void Update()
    {
        // Shows one cell of the sheet, row rowNumber counted from the top, stepping through its
        // columns as time goes on.
        Vector2 size = new Vector2(1f / columns, 1f / rows);
        int column = Mathf.FloorToInt(Time.time * framesPerSecond) % columns;
        Material material = GetComponent<Renderer>().material;
        material.mainTextureScale = size;
        material.mainTextureOffset = new Vector2(column * size.x, 1f - (rowNumber + 1) * size.y);
    }
}
