/*
 * Declares a component with no members.
 */
using UnityEngine;

public class Enemy_fly_script : MonoBehaviour
{

}
