/*
 * Both Unity callbacks are empty, so the component does nothing at runtime.
 */
using UnityEngine;

public class StartCamera : MonoBehaviour
{
  private void Start()
  {
  }

  private void Update()
  {
  }
}
