using UnityEngine;

public class truckle : MonoBehaviour
{
    public Rigidbody2D _rigiMain;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only contact with a Hand-tagged object releases _rigiMain, making it dynamic with
        // gravity scale 5.
        if (collision.gameObject.CompareTag("Hand"))
        {
            _rigiMain.bodyType = RigidbodyType2D.Dynamic;
            _rigiMain.gravityScale = 5;
        }
    }
}
