/*
 * Remaps values linearly between ranges, so map(0.5,0,1,1,5) gives 3, and tests tags for players
 * or monsters.
 */
using UnityEngine;

public static class Utility {

	public static float map(float value, float istart, float istop, float ostart, float ostop) {
 		 return ostart + (ostop - ostart) * ((value - istart) / (istop - istart));
	}

	public static bool IsLivingTag(string tag){
		return (tag == "Player") || (tag == "Monster");
	}
}
