using UnityEngine;

/// <summary>
/// Fills a chunk column by column from noise: stone with ores, dirt topped by grass, then air, with
/// trees on some grass.
/// </summary>
public class TerrainGen {

	/// <summary>
	/// These are copied once, when the type is first used, so later changes to GameSettings are not
	/// seen by these fields.
	/// </summary>
	public static float stoneBaseHeight = GameSettings.stoneBaseHeight;
	public static float CoalHeight = GameSettings.CoalHeight;
	public static float SilverHeight =GameSettings.SilverHeight;
	public static float GoldHeight = GameSettings.GoldHeight; 
	public static float stoneBaseNoise = GameSettings.stoneBaseNoise;
	public static float stoneBaseNoiseHeight = GameSettings.stoneBaseNoiseHeight;

	public static float stoneMountainHeight = GameSettings.stoneMountainHeight;
	public static float stoneMountainFrequency = GameSettings.stoneMountainFrequency;
	public static float stoneMinHeight = GameSettings.stoneMinHeight;

	public static float dirtBaseHeight = GameSettings.dirtBaseHeight;
	public static float dirtNoise = GameSettings.dirtNoise;
	public static float dirtNoiseHeight = GameSettings.dirtNoiseHeight;

	public static float caveFrequency = GameSettings.caveFrequency;
	public static int caveSize = GameSettings.caveSize;

	public static float treeFrequency = GameSettings.treeFrequency;
	public static int treeDensity = GameSettings.treeDensity;

	/// <summary>
	/// Covers 3 columns beyond each side so trees rooted in neighbouring columns still add their
	/// leaves here. The widest canopy reaches 2 blocks from its trunk, and SetBlock drops whatever
	/// lands outside the chunk.
	/// </summary>
	public Chunk ChunkGen(Chunk chunk){

		for (int x = chunk.pos.x - 3; x < chunk.pos.x + Chunk.chunkSize + 3; x++) {
			for (int z = chunk.pos.z - 3; z < chunk.pos.z + Chunk.chunkSize + 3; z++) {
				chunk = ChunkColumnGen (chunk, x, z);
			}
		}

		return chunk;
	}

	public Chunk ChunkColumnGen(Chunk chunk, int x, int z){

		//Genereated Noisefield stuff
		//General Stonefield Gen 
		int stoneHeight = Mathf.FloorToInt (stoneBaseHeight);

		//stoneMounainStuff
		stoneHeight += GetNoise (x, 0, z, stoneMountainFrequency, (Mathf.FloorToInt (stoneMountainHeight)));
		// The clamp comes before the extra base noise, so that noise is added on top of the
		// clamped height.
		if (stoneHeight < stoneMinHeight)
			stoneHeight = Mathf.FloorToInt (stoneMinHeight); // keeps the stone height from dropping below the minimum

		//Extra Stone Stuff 
		stoneHeight += GetNoise (x, 0, z, stoneBaseNoise, Mathf.FloorToInt (stoneBaseNoiseHeight));

		//General Dirt Stuff 
		int dirtHeight = stoneHeight + Mathf.FloorToInt(dirtBaseHeight);

		//Dirt Surface Y val 
		dirtHeight += GetNoise (x, 100, z, dirtNoise, Mathf.FloorToInt(dirtNoiseHeight));

		//During this step we are generating each blok in the column before going to the next one
		for (int y = chunk.pos.y - 9 /*a special bit of start so it can generate*/; y < chunk.pos.y + Chunk.chunkSize; y++) {
			
			// The column starts 9 below the chunk so that a tree on grass as low as pos.y - 9
			// still gets its top leaf, at grass + 9, into this chunk.
			if (y <= stoneHeight) {
				// The int upper bound is exclusive, so ran is 0 to 15, giving one stone block in
				// 16 a chance of ore.
				int ran = Random.Range (0, 16); // random range for ore spawning in the stone

				if (ran == 0) // if we are on the exact point we want for the ore gen for said ores
				{
					// With Coal -5, Silver -15 and Gold -30, coal runs from -14 to -5, silver from
					// -29 to -16, and gold below -30. A y equal to SilverHeight or GoldHeight
					// becomes plain stone.
					if (y <= stoneHeight && y > CoalHeight) { // if we are on the heights for stone and top of the coal mining 
						SetBlock (x, y, z, new Block (), chunk);
					}
					else if (y <= stoneHeight && y <= CoalHeight && y > SilverHeight) { // if we are on the heights for stone but overlapping onto the Coal mining 
						SetBlock (x, y, z, new BlockStoneCoal (), chunk);
					}
					else if (y <= stoneHeight && y <= CoalHeight && y < SilverHeight && y > GoldHeight) { // if we are on the heights for stone but overlapping onto the coal mining and we are at the same height as the intro of the silver block 
						SetBlock (x, y, z, new BlockStoneSilver (), chunk);
					}
					else if (y <= stoneHeight && y <= CoalHeight && y < SilverHeight && y < GoldHeight) { // if we are on the heights for stone but overlapping onto the coal mining, and past the silver mining, and we are at the same height as the intro of the gold block
						SetBlock (x, y, z, new BlockStoneGold (), chunk);
					}
					else { // fallback block generation that just makes it a basic stone block
						SetBlock (x, y, z, new Block (), chunk);
					}

				} else { // when the ran number is not in range for ore generation
					SetBlock (x, y, z, new Block (), chunk);
				}
			}
			else if (y <= dirtHeight) { // when we are in the dirt section
				if (y < dirtHeight) // when we are going before the grass block box 
					SetBlock(x,y,z,new BlockGrassDirt(), chunk);
				
				if (y == dirtHeight) // when we are on the grass block 
					SetBlock (x, y, z, new BlockGrass (), chunk);	

				// GetNoise gives 0 to 100 here, and a tree grows only where it is below
				// treeDensity.
				if (y == dirtHeight && GetNoise (x, 0, z, treeFrequency, 100) < treeDensity) {
					
					CreateTree (x, y + 1, z, chunk); // if we are on the grass block section then we want to make a tree 
				}
			}else{
				SetBlock(x, y, z, new BlockAir(), chunk);
			}
		}
		return chunk;
	}

	/// <summary>
	/// Both shapes are placed with replace on, so trunk and leaves overwrite terrain and each
	/// other.
	/// </summary>
	void CreateTree(int x, int y, int z, Chunk chunk){ // the tree creation code! i couldnt help but explain this one in more detail than most of the rest of the script 
		
		// The range is 0 to 29: 0 to 15 (16 of 30) give the small tree and 16 to 29 the large one.
		int rando = UnityEngine.Random.Range (0, 30); // creates a randomInt for changing tree style 
		
		if (rando <= 15) { // if its below or equal to 15 we make one type of tree 
			
			for (int tx = -1; tx <= 1; tx++) {//small leaf creation
				for (int ty = 5; ty <= 7; ty++) {// tree leaf creation 
					for (int tz = -1; tz <= 1; tz++) {
						SetBlock(x + tx, y + ty, z + tz, new BlockLeaves(), chunk, true); // leef generation colmns
					}
				}
			}
			// The trunk goes in after the leaves, so wood overwrites the leaf at the centre of
			// heights 5 and 6.
			for (int trunky = 0; trunky < 7; trunky++) { // tree trunk block creation 
				SetBlock (x, y + trunky, z, new BlockWood (), chunk, true);
			}

		}else if (rando > 15 && rando <= 30) { // if its above 15 and less than or equal to 30 we make the oppisite of the one above 
			
			for (int trunky = 0; trunky < 8; trunky++) { // this means we are making the big trees 

				//first leaf loop does a 5x5 square around the trunk block
				if (trunky == 4) { // leaf layer 1 
					            
					for (int xx = -2; xx < 3; xx++) {
						for (int zz = -2; zz < 3; zz++) {
							SetBlock (x + xx, y + trunky, z + zz, new BlockLeaves (), chunk, true);
						}
					}
				}

				// second loop is the same one layer higher
				if(trunky == 5){ // layer 2 
					for (int xx = -2; xx < 3; xx++) {
						for (int zz = -2; zz < 3; zz++) {
							SetBlock (x + xx, y + trunky, z + zz, new BlockLeaves (), chunk, true);
						}
					}
				}

				// third loop is a 3x3 
				if(trunky == 6){ //layer 3

					for (int xx = -1; xx < 2; xx++) {
						for (int zz = -1; zz < 2; zz++) {
							SetBlock (x + xx, y + trunky, z + zz, new BlockLeaves (), chunk, true);
						}
					}
				}
				//4th and final leaf block is a plus sign that is situated just above the trunks position 
				if (trunky == 7) {
					SetBlock (x + 1, y + trunky, z, new BlockLeaves (), chunk, true);
					SetBlock (x, y + trunky, z + 1, new BlockLeaves (), chunk, true);
					SetBlock (x - 1, y + trunky, z, new BlockLeaves (), chunk, true);
					SetBlock (x, y + trunky, z - 1, new BlockLeaves (), chunk, true);
					SetBlock (x, y + trunky + 1, z, new BlockLeaves (), chunk, true);
				}

			}

			// The trunk stops at height 5, so it replaces the leaf centres at 4 and 5, while the
			// 3x3 layer at 6 keeps a leaf above it.
			for (int trunky = 0; trunky < 6; trunky++) { // trunk creation 
				SetBlock (x, y + trunky, z, new BlockWood (), chunk, true);
			}
		}

	}

	/// <summary>
	/// Takes world coordinates and makes them chunk-local, dropping blocks outside the chunk.
	/// Without replaceBlocks only null cells are filled, so tree blocks from earlier columns
	/// survive later stone, dirt or air.
	/// </summary>
	public static void SetBlock(int x, int y, int z, Block block, Chunk chunk, bool replaceBlocks = false){
		
		x -= chunk.pos.x;
		y -= chunk.pos.y;
		z -= chunk.pos.z;
		
		if(Chunk.InRange(x) && Chunk.InRange(y) && Chunk.InRange(z)){
			if(replaceBlocks){
				chunk.SetBlock (x, y, z, block);
			}
			else if(chunk.blocks[x, y, z] == null){
				chunk.SetBlock (x, y, z, block);
			}
		}
	}

	/// <summary>
	/// Maps noise of -1 to 1 onto 0 to max. For example, noise 0.5 with max 48 gives floor(1.5 ×
	/// 24) = 36.
	/// </summary>
	public static int GetNoise(int x, int y, int z, float scale, int max){
		return Mathf.FloorToInt( (SimplexNoise.Noise.Generate (x * scale, y * scale, z * scale) + 1) * (max/2f));
	}
}
