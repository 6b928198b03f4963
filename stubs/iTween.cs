// Stand-in for iTween: ShakePosition only. It shakes the object's position within the amount for the
// time (scaled), then puts it back.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 amount, offset;
    float timeLeft;

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        var shake = target.AddComponent<iTween>();
        shake.amount = amount;
        shake.timeLeft = time;
    }

    void Update()
    {
        transform.position = transform.position - offset;
        timeLeft -= Time.deltaTime;
        offset = timeLeft > 0
            ? new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z))
            : Vector3.zero;
        transform.position = transform.position + offset;
        if (timeLeft <= 0) enabled = false;
    }
}
