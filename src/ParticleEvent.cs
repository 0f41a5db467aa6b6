/*
 * Declares the particle event kinds None, Attack and UI as an enum.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public enum ParticleEvent { None, Attack, UI }
