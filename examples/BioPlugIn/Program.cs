// Drives the fingerprint control through BioPlugInActX, here against the stand-in control in stubs/.
using System;
using System.Text;
using BIOPLUGINACTXLib;
using Stubs;

// The concrete object stays reachable for PlaceFinger, which the control's interface does not
// have; everything else goes through the interface.
var standIn = new BioPlugInActXStandIn();
BioPlugInActX control = standIn;
control.OnRegister += () => Console.WriteLine("  event OnRegister");
control.OnVerify += () => Console.WriteLine("  event OnVerify");
control.OnIdentify += () => Console.WriteLine($"  event OnIdentify: {control.GetErrorDetails()}");
control.OnChange += () => Console.WriteLine("  event OnChange");
control.OnDelete += () => Console.WriteLine("  event OnDelete");
control.OnError += () => Console.WriteLine($"  event OnError: {control.GetLastError()} {control.GetErrorDetails()}");
control.SendResult += () => Console.WriteLine($"  event SendResult: {control.GetErrorDetails()}");
// From here on, failures reach only the OnError handler instead of also being written to standard
// error.
control.SuppressErrorMessages();

byte[] alice = Encoding.ASCII.GetBytes("ridges of alice's index finger");
byte[] bob = Encoding.ASCII.GetBytes("ridges of bob's index finger");

Console.WriteLine("enrol alice");
standIn.PlaceFinger(alice);
control.RegisterSinglePrint("alice");
Console.WriteLine("enrol bob, who puts his finger on the scanner after the request");
// No finger is on the scanner yet, so the request is held, and the PlaceFinger below completes it
// and fires OnRegister.
control.RegisterSinglePrint("bob");
standIn.PlaceFinger(bob);

Console.WriteLine("verify alice with alice's finger");
standIn.PlaceFinger(alice);
control.VerifySinglePrint("alice");
Console.WriteLine($"  last error {control.GetLastError()}");
Console.WriteLine("verify alice with bob's finger");
standIn.PlaceFinger(bob);
// Bob's template differs from alice's, so this fails with GetLastError 1 and fires OnError.
control.VerifySinglePrint("alice");

Console.WriteLine("identify bob's finger");
standIn.PlaceFinger(bob);
control.Identify();

Console.WriteLine("change bob to robert, then delete alice");
control.ChangeID("bob", "robert");
control.DeletePrint("alice");
// Each query answers through SendResult with the bool as text: False for the deleted alice, True
// for robert.
control.IsRegistered("alice");
control.IsRegistered("robert");
