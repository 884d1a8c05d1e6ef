/*
 * Keeps the attached Rigidbody jittering by pushing it with a force of 10 in one of four random
 * world directions, once at Start and again every frame.
 */
using System;
using UnityEngine;


 public class MoveSphere : MonoBehaviour
 {
    private float startTime;

     void Start()
     {
         ApplyRandomForce();
     }

     void Update()
     {
         ApplyRandomForce();
     }
     private void ApplyRandomForce()
     {
         // Integer Random.Range excludes its maximum, so i is 1 to 4 and exactly one branch below
         // runs per call.
         int i = UnityEngine.Random.Range(1, 5);
         if (i == 1)
         {

             this.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 10f);
         }
         else if (i == 2)
         {
             this.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * 10);
         }
         else if (i == 3)
         {
             this.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right * 10);

         }
         else if (i == 4)
         {
             this.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.down * 10);

         }

     }
 }
