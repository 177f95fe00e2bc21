using UnityEngine;

/// <summary>
/// Start and Update have no body, so attaching this does nothing.
/// </summary>
public class Inst : MonoBehaviour
{
    public void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
