/*
 * Collects the blocks of one chunk that are flagged as changed, keyed by their position inside the
 * chunk, so they can be written out later.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

//ALWAYS INCLUDE THIS ANYWHERE WE SAVE
[System.Serializable]
public class Save
{
    public Dictionary<WorldPos, Block> blocks = new Dictionary<WorldPos, Block>();

    public Save(Chunk chunk)
    {
        for (int x = 0; x < Chunk.chunkSize; x++)
        {
            for (int y = 0; y < Chunk.chunkSize; y++)
            {
                for (int z = 0; z < Chunk.chunkSize; z++)
                {
                    Block block = chunk.blocks[x, y, z];
                    if (!block.changed)
                        continue;

                    // Keys are the loop indices from 0 to chunkSize minus 1, not world
                    // coordinates.
                    WorldPos blockPos = new WorldPos(x, y, z);
                    blocks.Add(blockPos, block);
                }
            }
        }

    }

}
