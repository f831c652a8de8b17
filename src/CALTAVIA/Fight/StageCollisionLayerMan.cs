/*
 * Stores, as a symmetric bit matrix, which of 32 collision layers collide with each other.
 */
using Unique;
using Client;

namespace CALTAVIA.Fight
{
	public class StageCollisionLayerMan : Singleton<StageCollisionLayerMan>
	{
		private int[] layerCollisionTable;
		private readonly int MaxLayer = 32;
		public StageCollisionLayerMan ()
		{
			layerCollisionTable = new int [MaxLayer];
		}
		/// <summary>
		/// Orders the pair so the smaller layer picks the row and the larger picks the bit.
		/// SetLayerCollision(5, 2, true) sets bit 5 of row 2, and both GetLayerCollision(2, 5) and
		/// GetLayerCollision(5, 2) read that bit. Layers must lie in 0..31 to index the table.
		/// </summary>
		public void SetLayerCollision(int layer1, int layer2, bool willCollide)
		{
			int layerValue;
			if (layer1 > layer2) 
			{
				int temp = layer1;
				layer1 = layer2;
				layer2 = temp;
			}  
			layerValue = layerCollisionTable[layer1];
			//这个里面存的是碰撞矩阵，位置是与层数相关
			if (willCollide)
				layerValue |= 1 << layer2;
			else
				layerValue &= ~(1 << layer2);
			layerCollisionTable[layer1] = layerValue;
		}
		
		public bool GetLayerCollision(int layer1, int layer2)
		{
			int layerValue;
			if (layer1 > layer2) 
			{
				int temp = layer1;
				layer1 = layer2;
				layer2 = temp;
			}  
			layerValue = layerCollisionTable[layer1];
			// Shift binds tighter than &, so this tests only bit layer2. Bit 31 is the sign bit,
			// and the nonzero test still handles it.
			return (layerValue & 1 << layer2) != 0;
		}

	}
}
