using System;
using UnityEngine;

// The start: builds level 0, then runs frames as the typed commands on standard input say.
Engine.LevelBuilder = Levels.Build;
Engine.LoadLevel(0);
Host.Run(Console.In);
