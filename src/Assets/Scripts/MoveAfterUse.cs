/*
 * Slides one piece onto its target over one second when Tool finishes a layer. Pieces and targets
 * are parallel arrays indexed by that layer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveAfterUse : MonoBehaviour
{
    [SerializeField] private Transform[] pieces = new Transform[3];
    [SerializeField] private Transform[] targets = new Transform[3];
    float moveTime = 1f;

    public void MovePieceAfterUse(int layer)
    {
        StartCoroutine(MovePiece(layer));
    }

    private IEnumerator MovePiece(int layer)
    {
        Transform piece = pieces[layer];
        Transform dest = targets[layer];

        float elapsedTime = 0f;
        while (elapsedTime < moveTime)
        {
            elapsedTime += Time.deltaTime;
            Vector3 pos = dest.position;
            // Keeping the piece's own z leaves its depth unchanged, so only x and y move.
            pos.z = piece.position.z;
            piece.position = Vector3.Lerp(piece.position, pos, elapsedTime /moveTime);
            yield return null;
        }
    }
}
