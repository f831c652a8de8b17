using UnityEngine;

//Texture sequence picker, supporting multiple materials
namespace CALTAVIA.Game{
/// <summary>
/// Shows one cell of a sprite sheet laid out in columns by rows by shifting the texture offset of
/// every named texture on one material.
/// </summary>
public class TextureSequencePicker : MonoBehaviour {
	public int materialIndex = 0;
	public Renderer targetRenderer;
	public int columns = 0;
	public int rows = 0;
    public string[] textures;
	
	// Apply requested Cell from Texture Sequence
	public void ApplyTo (int sequenceNumber) {
		if (columns == 0 || rows == 0) return; //At least one row and one column !
		if (sequenceNumber < 0 || sequenceNumber >= columns*rows) return; //Make sure Sequence is within Bounds.
		// In play mode the per-renderer material copies are used, so the shared asset is left
		// untouched; in the editor the shared materials are used.
		if (materialIndex < 0 || materialIndex >= (Application.isPlaying ? targetRenderer.materials.Length : targetRenderer.sharedMaterials.Length)) return; // within bounds of targetRenderer materials
		
		Material currentMat = Application.isPlaying ? targetRenderer.materials[materialIndex] : targetRenderer.sharedMaterials[materialIndex];
		if (currentMat == null)
			return;
		
		float uvChunkX = 1f/(float) columns;
		float uvChunkY = -1f/(float) rows; //Textures are sampled from top-left corner -> y is inverted

		// Cells run left to right, then downward. With 4 columns, cell 6 gives offset (0.5,
		// -1/rows).
		Vector2 offset = new Vector2(sequenceNumber%columns*uvChunkX, sequenceNumber/columns*uvChunkY);

		foreach(string s in textures){
			currentMat.SetTextureOffset (s, offset);
		}
	}
}
}
