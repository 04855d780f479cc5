/*
 * Moves one bat around its parent. It spawns at a random point and scale, flies forward each
 * frame, turns smoothly toward a waypoint, and calls Wander for a new one within 25 units. Wander
 * sometimes picks a dive target below the usual height, with slowed animation and a higher speed.
 * The next Wander always returns to normal wandering. The shared fields wayPoint, Speed and _dived
 * link Start, Update and Wander.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class batsMove : MonoBehaviour
{
    public float _minSpeed;
    public float _maxSpeed;
    public float _minScale;
    public float _maxScale;
    public int _spawnSphere;
    public bool _dive;
    public float _diveValue;
    public float _diveFrequency;
    public float _damping;

    private Transform lookAt;
    private Vector3 wayPoint;
    private float _Yposition = 0;
    private int Speed = 10;
    private bool _dived = false;

    public batsMove()
    {
        _minSpeed = 50;
        _maxSpeed = 65;
        _minScale = 0.7f;
        _maxScale = 1;
        _spawnSphere = 350;
        _dive = true;
        _diveValue = 100;
        _diveFrequency = 0.9f;
        _damping = 2;
    }


    public virtual void Start()
    {

        Wander();
        _Yposition = transform.position.y;
        var Scale = Random.Range(_minScale, _maxScale);
        transform.localScale = new Vector3(Scale, Scale, Scale);
        // Requires a parent; the bat lands within _spawnSphere units of it.
        transform.position = Random.insideUnitSphere * _spawnSphere + transform.parent.position;
        var p = transform.position;
        // Integer Random.Range excludes its maximum, so the offset is -25 to 24.
        p.y = Random.Range(-25, 25) + _Yposition + transform.parent.position.y;
        transform.position = p;
    }


    public virtual void Update()
    {
        transform.position += transform.TransformDirection(Vector3.forward) * Speed * Time.deltaTime;


        // Choosing a new waypoint within 25 units keeps the bat from settling on it.
        if ((transform.position - wayPoint).magnitude < 25)
            Wander();


        var lookAtWayPoint = Quaternion.LookRotation(wayPoint - transform.position);
        // Slerp by deltaTime * _damping turns only part way; at damping 2 and 60 fps, about 3% per
        // frame.
        transform.rotation = Quaternion.Slerp(transform.rotation, lookAtWayPoint, Time.deltaTime * _damping);
    }


    public virtual void Wander()
    {
        // Speed is an int, so the 50 to 65 range is truncated.
        Speed = (int)Random.Range(_minSpeed, _maxSpeed);


        // With _diveFrequency 0.9, roughly one call in ten dives, never twice in a row since
        // _dived blocks it.
        if (_dive && !_dived && Random.value > _diveFrequency)
        {
            // The dive waypoint is set inside this loop, so it changes only if batModel's
            // animation has a state.
            foreach (AnimationState aniState in transform.FindChild("batModel").animation)
            {
                aniState.speed = 0.1f;
                wayPoint.x = transform.position.x + Random.Range(-50, 50);
                wayPoint.z = transform.position.z + Random.Range(-50, 50);
                wayPoint.y = Random.Range(-25, 25) + _Yposition + transform.parent.position.y;
                wayPoint.y = wayPoint.y - _diveValue;
                _dived = true;
            }
            // With defaults, 65 * 1.25 = 81.25, truncated to 81.
            Speed = (int)(_maxSpeed * 1.25f);
        }
        else
        {
            foreach (AnimationState aniState in transform.FindChild("batModel").animation)
            {

                // At Speed 60, animation speed is 5.4 right after a dive, else 3.6.
                if (_dived)
                    aniState.speed = Speed * 0.09f;

                else
                    aniState.speed = Speed * 0.06f;
            }
            wayPoint = Random.insideUnitSphere * _spawnSphere + transform.parent.position;
            wayPoint.y = Random.Range(-25, 25) + _Yposition + transform.parent.position.y;
            _dived = false;
        }
    }

    public virtual void Main() {}
}
