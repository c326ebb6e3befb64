/*
 * Ties a VectorLine's active flag to this object's renderer visibility. Setup must run first: it
 * registers the line with VectorManager, optionally building a bounds mesh, and keeps the index
 * that the later visibility and destroy callbacks use.
 */
using UnityEngine;

[AddComponentMenu("Vectrosity/VisibilityControl")]
public class VisibilityControl : MonoBehaviour {
	RefInt m_objectNumber;
    VectorLine vectorLine;
    bool destroyed;

	public RefInt objectNumber {
		get { return m_objectNumber; }
	}

	public void Setup (VectorLine line, bool makeBounds) {
        if (makeBounds)
            VectorManager.SetupBoundsMesh (gameObject, line);
        VectorManager.VisibilitySetup (transform, line, out m_objectNumber);
		vectorLine = line;
	}
	
	void OnBecameVisible () {
        vectorLine.active = true;
		VectorManager.DrawArrayLine2 (m_objectNumber.i);
	}
	
	void OnBecameInvisible () {
		vectorLine.active = false;
	}
	
	void OnDestroy () {
		// The flag makes the removal and line destruction run at most once per component.
		if (destroyed) return;
		destroyed = true;
		VectorManager.VisibilityRemove (m_objectNumber.i);
		Vector.DestroyLine (ref vectorLine);
	}
}
