/*
 * Static list of caption phrases. GetRandomWord draws a random index and bumps it to the next one,
 * wrapping, when it matches the previous pick. With the six phrases loaded, no phrase appears
 * twice in a row.
 */
using UnityEngine;
using System.Collections.Generic;

public class DogeWords {
	public DogeWords () {
		
	}

	private static List<string> words = new List<string>();
	private static int lastWord = 0;

	public static void Create () {
		words.Clear ();
		words.Add ("much long");
		words.Add ("very cat");
		words.Add ("much fun");
		words.Add ("so cat");
		words.Add ("woof");
		words.Add ("more cat plz");
	}

	public static string GetRandomWord() {
		int rand = Random.Range (0, words.Count);
		if(rand == lastWord) {
			rand++;
			if(rand >= words.Count) {
				rand = 0;
			}
		}
		lastWord = rand;
		return words [rand];
	}
}
