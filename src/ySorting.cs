/*
 * Each frame sets the sprite's sorting order to -10 times its world y, so lower objects draw in
 * front: y = 1.5 gives -15.
 */
using UnityEngine;

public class ySorting : MonoBehaviour
{
    private int target;
    private SpriteRenderer rend;

    void Start()
    {
        rend = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        LayerSort();
    }

    private void LayerSort()
    {
        rend.sortingOrder = (int)(transform.position.y * -10);
    }
}
