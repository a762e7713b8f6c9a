/*
 * Three outcomes of a save-file existence check, keeping a missing path apart from a missing file.
 */
using UnityEngine;

namespace SaveRes
{
    public enum FileExsitStatus
    {
        NoPath,
        FileExsit,
        NoFile
    }
}
