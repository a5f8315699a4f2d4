/*
 * Lengthens a hill by cloning child "h" cnt times, each clone 2.82 further along x, then moving
 * child "end" 2.52 past the last clone.
 */
using UnityEngine;

public class BCscHillCrea : MonoBehaviour {

	public void BCSetHill(int cnt)
	{
		for (int i = 0; i < cnt; i++) {
			Transform piece = transform.Find ("h");
			Transform ins = Instantiate (piece, new Vector3 (0f, 0f, 0f), Quaternion.identity);
			ins.parent = piece.parent;
			// Clones are named "h(Clone)", so Find keeps returning the original. With h at x 0 and
			// cnt 2, clones sit at 2.82 and 5.64 and end moves to 8.16; a cnt of 0 leaves end
			// where it is.
			ins.localPosition = new Vector3 (piece.localPosition.x + (2.82f * (i + 1)), piece.localPosition.y, piece.localPosition.z);
			ins.localRotation = piece.localRotation;
			ins.localScale = new Vector3 (1f, 1f, 1f);
			ins.gameObject.isStatic = true;

			if (i == cnt - 1) {
				Transform end = transform.Find ("end");
				end.localPosition = new Vector3 (ins.localPosition.x + 2.52f, ins.localPosition.y, ins.localPosition.z);
			}
		}

	}
}
