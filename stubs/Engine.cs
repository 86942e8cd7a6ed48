// Stand-in for Unity's player loop: the host runs each frame with the touches down in it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    internal static bool loading;
    private static HashSet<(Collider, Collider)> touching = new();

    public static void Frame(params Touch[] touches)
    {
        Input.touches = touches;
        if (touches.Length > 0) Input.mousePosition = touches[0].position;
        Time.unscaledTime += Time.unscaledDeltaTime;
        Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
        Time.fixedTime = Time.time += Time.deltaTime;

        foreach (var component in Live<Component>())
            if (component.gameObject.activeSelf && (component is not Behaviour behaviour || behaviour.enabled))
            {
                if (!component.started) Send(component, "Start");
                component.started = true;
                Send(component, "Update");
            }

        // Bodies move once per frame by deltaTime here, not in Unity's fixed steps.
        foreach (var body in Live<Rigidbody>()) body.Step();

        var now = new HashSet<(Collider, Collider)>();
        // Any overlapping pair of enabled colliders gets enter messages, where Unity needs a
        // Rigidbody on one of them.
        foreach (var self in Physics.Colliders().ToList())
            foreach (var other in Physics.OverlapBox(self.transform.position, Physics.Half(self)))
                if (self != other && now.Add((self, other)) && !touching.Contains((self, other))) Enter(self, other);
        touching = now;
    }

    private static void Enter(Collider self, Collider other)
    {
        foreach (var component in self.gameObject.GetComponents<Component>())
            if (self.isTrigger || other.isTrigger) Send(component, "OnTriggerEnter", other);
            else Send(component, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
    }

    internal static List<T> Live<T>() => SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>()).ToList();

    internal static void Send(Component component, string message, object argument = null) =>
        component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(component, argument == null ? null : new[] { argument });
}
