/*
 * Builds a player with a Rigidbody, an Animator, PlayerMove and four Weap_Equip items, then treats
 * each input line as one frame. Words naming a KeyCode become that frame's held keys, and "ground"
 * and "hit" send collision and damage messages after the frame's updates. Each frame prints
 * position, heading, velocity, item damage, whether the bow's parent is maoArco, and the scene's
 * arrow count.
 */
using System;
using System.Linq;
using UnityEngine;

var ground = new GameObject { tag = "Ground" };
var player = new GameObject();
player.AddComponent<Rigidbody>();
player.AddComponent<Animator>();
var move = player.AddComponent<PlayerMove>();
move.speed = 6;
move.jumpForce = 5;
move.arrow_spawn = player.transform;
move.arrow = new GameObject { tag = "Arrow" };
move.arrow.AddComponent<Rigidbody>();
// Taken out of the scene so the arrow template gets no Update calls and is not counted among the
// printed arrows.
GameObject.scene.Remove(move.arrow);
move.sword = new GameObject().AddComponent<Weap_Equip>();
move.shield = new GameObject().AddComponent<Weap_Equip>();
move.armor = new GameObject().AddComponent<Weap_Equip>();
move.bow = new GameObject().AddComponent<Weap_Equip>();
move.maoArco = new Transform();
move.spine = new Transform();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ');
    Input.held = words.Where(Enum.GetNames<KeyCode>().Contains).Select(Enum.Parse<KeyCode>).ToHashSet();
    GameObject.Frame();
    if (words.Contains("ground"))
    {
        move.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
    }
    if (words.Contains("hit"))
    {
        move.SendMessage("Take_Damage");
    }
    Console.WriteLine($"at {player.transform.position} facing {player.transform.rotation.eulerAngles.y:0} velocity {player.GetComponent<Rigidbody>().velocity} sword {move.sword?.damage} shield {move.shield?.damage} armor {move.armor?.damage} bow {move.bow.damage} in hand {move.bow.transform.parent == move.maoArco} arrows {GameObject.scene.Count(g => g.CompareTag("Arrow"))}");
}
