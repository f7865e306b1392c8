/*
 * The start: does the host's part of the game. It loads scene 0 ("Menu"), or the scene named by the
 * first argument, then plays typed commands from standard input until the input ends or the game
 * quits.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args) {
		Commands.Start (args.Length > 0 ? args [0] : "Menu");
		string line;
		while (!Host.Quit && (line = Console.ReadLine ()) != null)
			Commands.Run (line);
	}
}
