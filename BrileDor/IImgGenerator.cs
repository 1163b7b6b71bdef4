/*
 * Declares an internal interface with a fixed COM GUID that exposes only Close.
 */
using System;
using System.Runtime.InteropServices;

namespace BrileDor
{
    [Guid("BE73BDA8-3DFE-464d-ACD4-4027439DD6E1")]
    internal interface IImgGenerator
    {
        void Close();
    }
}
