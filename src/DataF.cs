/*
 * Random.Range with ints excludes its upper bound, so any element can be chosen.
 */
using UnityEngine;

public static class DataF {
	public static T Choose<T>(T[] options) {
		return options[Random.Range(0, options.Length)];
	}
}
