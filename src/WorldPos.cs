/*
 * Integer 3D position whose Equals compares x, y and z, and whose GetHashCode mixes all three, so
 * equal positions get equal hashes.
 */
using UnityEngine;

[System.Serializable]
public struct WorldPos {

	public int x;
	public int y;
	public int z;

	public WorldPos(int x,int y, int z){
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public override int GetHashCode() {
		int hash = 47;
		// For example, (1,2,3) gives ((47·227+1)·227+2)·227+3.
		hash = hash * 227 + x.GetHashCode ();
		hash = hash * 227 + y.GetHashCode ();
		hash = hash * 227 + z.GetHashCode ();

		return hash;
	}

	public override bool Equals(object obj){
		if (obj is WorldPos pos && pos.x == x && pos.y == y && pos.z == z) {
			return true;
		}else
			return false;
	}
}
