/*
 * When a 2D collider enters this trigger, it writes an enemy spawn list and enemy cap into the
 * shared GameController and instantiates the configured structures at their positions. When a
 * collider exits, it destroys every structure it created. _delStructure carries the spawned copies
 * from the enter handler to the exit handler, which empties it, and _structPosition must have an
 * entry for each _structure index.
 */
using System.Collections.Generic;
using UnityEngine;


public class BigMapSpaceTrigger : MonoBehaviour {
    [SerializeField] private int[] _enemyList;
	[SerializeField] private Transform[] _structure;
    [SerializeField] private Vector3[] _structPosition;
	[SerializeField] private GameController _gameController;
	[SerializeField] private int MaxEnemy = 5;
    private List<Transform> _delStructure = new List<Transform>();

    void OnTriggerEnter2D(Collider2D collider) {
        if (_enemyList.Length == 0) {
			// With no configured list, this built-in index list is used; GameController picks an
			// entry uniformly, so the value 1, which appears 17 times, is chosen far more often
			// than any other.
			_gameController.enemySpawnAll = new int[] {1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,2,3,4,11,12,13,27,28,29,30,31,32,33,34,35,36,37,38,39,40,41,42,43,44,45,46,47,48,49,50};
            // The integer overload of Random.Range excludes the upper bound, so the cap is 1 to
            // 19.
            int randEnemy = Random.Range(1, 20);
	        _gameController.MaxEnemy = randEnemy;
	    }
		else {
			_gameController.enemySpawnAll = _enemyList;
			_gameController.MaxEnemy = MaxEnemy;
		}
	    

	    if (_structure.Length != 0) {

		    for (int i = 0; i < _structure.Length; i++) {
                // Each structure takes the position at the same index and this trigger's rotation.
                Transform _newObj = Instantiate(_structure[i], _structPosition[i], transform.rotation);
                _delStructure.Add(_newObj);
            }
	    }
    }

    void OnTriggerExit2D(Collider2D collision) {
        if (_delStructure.Count != 0) {
            for (int i = 0; i < _delStructure.Count; i++) {
                // Entries already destroyed elsewhere compare equal to null and are skipped.
                if (_delStructure[i] != null) {
                    Destroy(_delStructure[i].gameObject);
                }
            }
            _delStructure.Clear();
	    }
	}
}
