// The start: the web stand-in, the lobby scene, and one action a line from standard input.
using System;
using System.IO;
using System.Text;
using UnityEngine;

Console.OutputEncoding = Encoding.UTF8;
int mic = Array.IndexOf(args, "--mic");
if(mic >= 0){
	Microphone.Hear(ReadWav(args[mic + 1]));
}
Console.Write(Lobby.Start(new WebServer().url));
string line;
while(!Player.quit && (line = Console.ReadLine()) != null){
	string screen = Lobby.Do(line);
	if(!Player.quit){
		Console.Write(screen);
	}
}

// The samples of a 16-bit mono PCM WAV file.
static short[] ReadWav(string path)
{
	byte[] wav = File.ReadAllBytes(path);
	int chunk = 12;
	while(Encoding.ASCII.GetString(wav, chunk, 4) != "data"){
		chunk += 8 + BitConverter.ToInt32(wav, chunk + 4);
	}
	short[] samples = new short[BitConverter.ToInt32(wav, chunk + 4) / 2];
	Buffer.BlockCopy(wav, chunk + 8, samples, 0, samples.Length * 2);
	return samples;
}
