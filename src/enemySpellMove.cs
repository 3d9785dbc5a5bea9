/*
 * Moves a spawned spell at a constant velocity fixed in Start from the offset to the player.
 */
using System;

[Serializable]
public class enemySpellMove : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform playerTransform;
    private UnityEngine.Transform aim;
    private float moveX;
    private float moveY;
    private float moveZ;
    public int speed;
    public enemySpellMove()
    {
        this.speed = 8;
    }
    public virtual void Start()
    {
        this.playerTransform = UnityEngine.GameObject.Find("Player").transform;
        this.aim = this.playerTransform;
        UnityEngine.Vector3 position = this.playerTransform.position;
        // Each move value is a tenth of the offset from the player, with the x target shifted 3
        // units to the player's positive x side. At speed 8, Update covers that offset in 1.25 s
        // and then keeps going.
        this.moveX = (this.transform.localPosition.x - position.x - 3) / 10;
        this.moveY = (this.transform.localPosition.y - position.y) / 10;
        this.moveZ = (this.transform.localPosition.z - position.z) / 10;
    }
    public virtual void Update()
    {
        UnityEngine.Vector3 position = this.transform.localPosition;
        position.x -= this.moveX * UnityEngine.Time.deltaTime * this.speed;
        position.y -= this.moveY * UnityEngine.Time.deltaTime * this.speed;
        position.z -= this.moveZ * UnityEngine.Time.deltaTime * this.speed;
        this.transform.localPosition = position;
    }
}
