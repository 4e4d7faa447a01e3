/*
 * Holds the chosen character number, one-based. Scripts index their per-character arrays with
 * CHAR_NO - 1.
 */
using UnityEngine;

public static class Constans {

    public static int CHAR_NO = 1;
}
