using UnityEngine;

public class TrapPercentageContainer {

	public float arrow, spike, rock, evil, thunder;
	public bool oneTrap, ready;

	public bool isAllZero(){
		return arrow == 0 && spike == 0 && rock == 0 && evil == 0 && thunder == 0;
	}

	public void RandomNumbers(){
		arrow = Random.Range(0f,1f);
		spike = Random.Range(0f,1f);
		rock = Random.Range(0f,1f);
		evil = Random.Range(0f,1f);
		thunder = Random.Range(0f,1f);
	}

	public bool IsOneTrap(){
		return oneTrap;
	}

	public void OneRandom(){
		float[] p = {arrow, spike, rock, evil, thunder};
		int seen = 0, keep = -1;
		// Each trap above zero is as likely to be kept.
		for (int i=0; i<5; i++){
			if (p[i] > 0 && Random.Range(0, ++seen) == 0) keep = i;
		}
		if (keep != 0) arrow = 0;
		if (keep != 1) spike = 0;
		if (keep != 2) rock = 0;
		if (keep != 3) evil = 0;
		if (keep != 4) thunder = 0;
	}
}
