/*
 * Encrypts each command-line argument, then prints the ciphertext and its decryption.
 */
#:project ../src/Security.csproj
using System;
using delme;

foreach (String text in args)
{
    String encrypted = AesBase64Wrapper.encrypt(text);
    Console.WriteLine("encrypted: " + encrypted);
    Console.WriteLine("decrypted: " + AesBase64Wrapper.decrypt(encrypted));
}
