/*
 * Provides low-level helpers that work on raw memory at fixed byte offsets: character buffers,
 * fixed-stride element buffers, linked-node containers and two JSON reader types. The character
 * helpers share one rule. The length is at offset 16 and the capacity at offset 20. When the
 * capacity is 16 or more, the first four bytes hold the address of the characters; otherwise the
 * characters start at the object itself. The reader helpers scan a byte range whose start, end and
 * current position sit at offsets 64, 68 and 72, move that position as they consume bytes, and map
 * a pointer in the range to a line and column. Much of the container work is handed to short-named
 * routines, while these methods supply the offset arithmetic, the free-slot checks and the release
 * order.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal unsafe static void* @new(uint _Size, void* _Where)
    {
        return _Where;
    }

    internal static int MaxInt32()
    {
        return int.MaxValue;
    }

    internal unsafe static void DestroyExceptionPtr(std.exception_ptr* c)
    {
        __ExceptionPtrDestroy(c);
    }

    /// <summary>
    /// Hands both pointers to __ExceptionPtrCopy and returns the destination c, so the result can
    /// be used directly as the copied object.
    /// </summary>
    internal unsafe static std.exception_ptr* CopyExceptionPtr(std.exception_ptr* c, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(c, _Rhs);
        return c;
    }

    internal unsafe static void* AllocateBytes(uint _Bytes)
    {
        return @new(_Bytes);
    }

    internal static uint ConvertSize(uint _Len)
    {
        return _Len;
    }

    internal unsafe static void OrphanAllIterators(std._Container_base0* c)
    {
    }

    internal unsafe static void AllocProxy(std._Container_base0* c, std._Fake_allocator* A_0)
    {
    }

    /// <summary>
    /// Copies the first four bytes of _Parent into c, or writes zero for a null parent, which
    /// matches what InitIteratorBase puts in that first field.
    /// </summary>
    internal unsafe static void AdoptIterator(std._Iterator_base12* c, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(int*)c = *(int*)_Parent;
        }
        else
        {
            *(int*)c = 0;
        }
    }

    internal unsafe static std._Fake_proxy_ptr_impl* InitFakeProxy(std._Fake_proxy_ptr_impl* c, std._Fake_allocator* A_0, std._Container_base0* A_1)
    {
        return c;
    }

    internal unsafe static void ReleaseFakeProxy(std._Fake_proxy_ptr_impl* c)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBase64Char(byte c)
    {
        // A byte passes when isalnum reports a letter or digit, or when it is 43 ('+') or 47
        // ('/'); every other byte gives false.
        return isalnum(c) != 0 || c == 43 || c == 47;
    }

    internal unsafe static uint StringSize(std.cn* c)
    {
        // The length kept here does not count the zero byte that ResizeString and
        // ResetToEmptyString write at that position.
        return (uint)(*(int*)((nint)c + 16));
    }

    internal unsafe static sbyte* StringAt(std.cn* c, uint _Off)
    {
        // Finds where the characters are before adding _Off. With a capacity of 16 or more, their
        // address is read from the first four bytes; below 16 they start at c. Example: capacity
        // 15 and _Off 3 gives c + 3. _Off is added as given, with no comparison to the length.
        sbyte* data = (sbyte*)c;
        if (16u <= (uint)(*(int*)((nint)c + 20)))
            data = (sbyte*)(*(int*)c);
        return data + _Off;
    }

    internal unsafe static std.cn* AppendChar(std.cn* c, sbyte _Ch)
    {
        // Hands the append to aqp and returns c, so calls can be chained.
        aqp(c, _Ch);
        return c;
    }

    internal unsafe static void DestroyStringPair(std.dy* c)
    {
    }

    internal unsafe static void DestroyStringVal(std.ec* c)
    {
    }

    internal unsafe static std.eg* StringAllocatorOf(std.cn* c)
    {
        return (std.eg*)c;
    }

    internal unsafe static std.eg* ConstStringAllocatorOf(std.cn* c)
    {
        return (std.eg*)c;
    }

    /// <summary>
    /// Puts the object into the inline state. The length becomes 0 and the capacity 15, so every
    /// pointer choice in this class picks c itself. A zero byte at offset 0 makes the characters
    /// read as empty.
    /// </summary>
    internal unsafe static void ResetToEmptyString(std.cn* c)
    {
        *(int*)((nint)c + 16) = 0;
        *(int*)((nint)c + 20) = 15;
        *(sbyte*)c = 0;
    }

    internal unsafe static uint StringMaxSize(std.cn* c)
    {
        // Returns int.MaxValue whatever c holds; c is not read. Compare CharAllocatorMaxSize,
        // which gives uint.MaxValue.
        return 2147483647u;
    }

    internal unsafe static uint* MaxOfUInt(uint* _Left, uint* _Right)
    {
        // Returns a pointer, not a value; when both values are equal, _Left comes back.
        return *(uint*)_Left < *(uint*)_Right ? _Right : _Left;
    }

    internal unsafe static std.cn* AssignCString(std.cn* c, sbyte* _Ptr)
    {
        // Counts bytes up to the first zero, as CStringLength does, and passes that count to the
        // three-argument overload. An empty C string gives a count of 0, because the first byte is
        // tested before the loop runs.
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        int num = (int)(end - _Ptr);
        return AssignCString(c, _Ptr, (uint)num);
    }

    internal unsafe static void DestroyStringBuffer(std.ec._Bxty* c)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLargeString(std.ec* c)
    {
        // Applies the capacity-16 rule at offset 20, exactly as the std.cn helpers do, to a std.ec
        // object.
        return 16u <= (uint)(*(int*)((nint)c + 20));
    }

    internal unsafe static sbyte* StringData(std.ec* c)
    {
        sbyte* data = (sbyte*)c;
        if (16u <= (uint)(*(int*)((nint)c + 20)))
            data = (sbyte*)(*(int*)c);
        return data;
    }

    /// <summary>
    /// Computes the same pointer as StringData: the start of the characters under the capacity
    /// rule, with no offset added.
    /// </summary>
    internal unsafe static sbyte* ConstStringData(std.ec* c)
    {
        sbyte* data = (sbyte*)c;
        if (16u <= (uint)(*(int*)((nint)c + 20)))
            data = (sbyte*)(*(int*)c);
        return data;
    }

    internal unsafe static std.eg* CopyCharAllocator(std.eg* c, std.eg* _Al)
    {
        // Returns c; nothing is read from _Al.
        return c;
    }

    /// <summary>
    /// Uses the same size split as AllocateBlock: 4096 bytes or more go through AllocateAligned, and zero gives null.
    /// </summary>
    internal unsafe static sbyte* AllocateChars(std.eg* c, uint _Count)
    {
        return (sbyte*)((_Count >= 4096u) ? AllocateAligned(_Count) : ((_Count != 0) ? @new(_Count) : null));
    }

    internal unsafe static uint CStringLength(sbyte* _First)
    {
        sbyte* end = _First;
        if (*_First != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        // Empty input skips the loop and gives 0; otherwise end stops on the first zero byte, so
        // "abc" gives 3.
        return (uint)(end - _First);
    }

    internal unsafe static std.eg* PairAllocatorOf(std.dy* c)
    {
        return (std.eg*)c;
    }

    internal unsafe static std.eg* ConstPairAllocatorOf(std.dy* c)
    {
        return (std.eg*)c;
    }

    internal unsafe static uint CharAllocatorMaxSize(std.eg* A_0)
    {
        // Returns uint.MaxValue without reading A_0, unlike StringMaxSize, which returns
        // int.MaxValue.
        return uint.MaxValue;
    }

    internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }

    internal unsafe static sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        // Uses memmove, so the source and destination ranges may overlap, and returns _First1 just
        // as memmove returns its destination.
        return (sbyte*)memmove(_First1, _First2, _Count);
    }

    internal unsafe static uint* MinOfUInt(uint* _Left, uint* _Right)
    {
        // Returns _Right only when its value is strictly smaller, so on a tie _Left comes back, as
        // in MaxOfUInt.
        return *_Right < *(uint*)_Left ? _Right : _Left;
    }

    internal unsafe static sbyte* UnfancyChars(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static std.eg* ForwardCharAllocator(std.eg* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void DestroyCharPointer(sbyte** _Obj)
    {
    }

    internal unsafe static void ConstructCharPointer(sbyte** _Obj, sbyte** _Val)
    {
        *_Obj = *_Val;
    }

    internal static uint SizeOfChars(uint _Count)
    {
        return _Count;
    }

    internal unsafe static void* AllocateBlock(uint _Bytes)
    {
        // Example: 4095 bytes go to the one-argument @new and 4096 bytes go to AllocateAligned; a
        // request of 0 calls neither and returns null.
        return (_Bytes >= 4096) ? AllocateAligned(_Bytes) : ((_Bytes != 0) ? @new(_Bytes) : null);
    }

    internal unsafe static std.ec* AddressOfStringVal(std.ec* _Val)
    {
        return _Val;
    }

    internal unsafe static std.ec* AddressOfConstStringVal(std.ec* _Val)
    {
        return _Val;
    }

    internal unsafe static std.eg* GetCharAllocator(std.eg* c)
    {
        return c;
    }

    internal unsafe static sbyte* FindChar(sbyte* _First, uint _Count, sbyte* _Ch)
    {
        // Reads at most _Count bytes from _First and returns the first one equal to *_Ch, or null
        // if none matches. A _Count of 0 returns null without reading *_Ch. Example: on "abc" with
        // _Count 3, a search for 'c' stops at the third byte. A search for 'z' gives null when
        // remaining reaches 1 on 'c'.
        sbyte* current = _First;
        sbyte* found = null;
        uint remaining = _Count;
        if (_Count != 0)
        {
            sbyte wanted = *_Ch;
            while (*current != wanted)
            {
                if (remaining == 1)
                    return null;
                remaining--;
                current++;
            }
            found = current;
        }
        return found;
    }

    internal unsafe static std.ec._Bxty* InitStringBuffer(std.ec._Bxty* c)
    {
        return c;
    }

    internal unsafe static std.eg* MoveCharAllocator(std.eg* _Arg)
    {
        return _Arg;
    }

    internal unsafe static sbyte** AddressOfCharPointer(sbyte** _Val)
    {
        return _Val;
    }

    internal unsafe static sbyte** MoveCharPointer(sbyte** _Arg)
    {
        return _Arg;
    }

    internal unsafe static void* AllocateAligned(uint _Bytes)
    {
        // Over-allocates by 35 bytes so that a 32-byte-aligned address with at least 4 bytes
        // before it always fits. Adding 35 to raw and clearing the low five bits gives an address
        // between raw + 4 and raw + 35, and result + _Bytes never passes the end of the block.
        // Example: raw 0x1000 gives 0x1023 & ~31 = 0x1020, and raw is stored at 0x101C.
        uint num = _Bytes + 35u;
        // An unsigned wrap of _Bytes + 35 shows up as a sum not above _Bytes; for example,
        // 0xFFFFFFF0 wraps to 0x13. That case goes to aor before anything is allocated.
        if (num <= _Bytes)
            aor();
        uint raw = (uint)@new(num);
        // A zero address from @new goes to _invalid_parameter_noinfo_noreturn; the null return
        // after that call is reached only if it comes back.
        if (raw != 0)
        {
            void* result = (void*)((raw + 35u) & 0xFFFFFFE0u);
            ((int*)result)[-1] = (int)raw;
            return result;
        }
        _invalid_parameter_noinfo_noreturn();
        return null;
    }

    internal static double DoubleInfinity()
    {
        return double.PositiveInfinity;
    }

    internal static double QuietNaN()
    {
        return BitConverter.Int64BitsToDouble(9221120237041090560L);
    }

    internal unsafe static void SwapProxyAndIterators(std._Container_base0* c, std._Container_base0* A_0)
    {
    }

    internal unsafe static void AdoptIteratorBase0(std._Iterator_base0* c, void* A_0)
    {
    }

    /// <summary>
    /// The first field records the container passed in, and the second starts at 0.
    /// </summary>
    internal unsafe static std._Container_proxy* InitContainerProxy(std._Container_proxy* c, std._Container_base12* _Mycont_)
    {
        *(int*)c = (int)_Mycont_;
        *(int*)((nint)c + 4) = 0;
        return c;
    }

    internal unsafe static std._Container_base12* InitContainerBase(std._Container_base12* c)
    {
        *(int*)c = 0;
        return c;
    }

    internal unsafe static std._Iterator_base12* InitIteratorBase(std._Iterator_base12* c)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        return c;
    }

    internal unsafe static void DestroyIteratorBase(std._Iterator_base12* c)
    {
    }

    internal unsafe static void DestroyContainerBase(std._Container_base12* c)
    {
    }

    internal unsafe static std.ie* asq(std.ie* c, std.ie* A_0)
    {
        return c;
    }

    /// <summary>
    /// Writes four one-byte flags as 1, 0, 0, 0. AllFeatures writes the very same bytes, and
    /// StrictModeFeatures writes 0, 1, 0, 0, so the settings differ only in the first two flags.
    /// </summary>
    internal unsafe static Json.Features* InitFeatures(Json.Features* c)
    {
        *(sbyte*)c = 1;
        *(sbyte*)((nint)c + 1) = 0;
        *(sbyte*)((nint)c + 2) = 0;
        *(sbyte*)((nint)c + 3) = 0;
        return c;
    }

    internal unsafe static Json.Features* AllFeatures(Json.Features* c)
    {
        *(sbyte*)c = 1;
        *(sbyte*)((nint)c + 1) = 0;
        *(sbyte*)((nint)c + 2) = 0;
        *(sbyte*)((nint)c + 3) = 0;
        return c;
    }

    internal unsafe static Json.Features* StrictModeFeatures(Json.Features* c)
    {
        *(sbyte*)c = 0;
        *(sbyte*)((nint)c + 1) = 1;
        *(sbyte*)((nint)c + 2) = 0;
        *(sbyte*)((nint)c + 3) = 0;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ContainsNewLine(sbyte* begin, sbyte* end)
    {
        // Checks each byte in the half-open range [begin, end) for 10 (LF) or 13 (CR) and returns
        // true at the first one. An empty or reversed range returns false without reading any
        // byte.
        if ((nuint)begin < (nuint)end)
        {
            do
            {
                sbyte ch = *begin;
                switch (ch)
                {
                    case 10:
                    case 13:
                        return true;
                }

                begin++;
            }
            while ((nuint)begin < (nuint)end);
        }

        return false;
    }

    internal unsafe static std.ig* InitValueStack(std.ig* c)
    {
        // Treats c as std.iy and lets azf set it up. DestroyValueStack, PushValue, PopValue,
        // TopValue and ValueStackEmpty all cast c to std.iy as well.
        azf((std.iy*)c);
        return c;
    }

    internal unsafe static void DestroyValueStack(std.ig* c)
    {
        DestroyValueDeque((std.iy*)c);
    }

    internal unsafe static void SkipCommentTokens(Json.Reader* c, Json.Reader.Token* token)
    {
        // With the byte at offset 108 nonzero, atj keeps reading tokens while the token kind (its
        // first int) is 12, so the caller gets the first token of another kind. With that byte
        // zero, exactly one token is read.
        if (*(byte*)((nint)c + 108) != 0)
        {
            do
            {
                atj(c, token);
            }
            while (*(int*)token == 12);
        }
        else
            atj(c, token);
    }

    /// <summary>
    /// Advances the position at offset 72 over a run of digits, then an optional '.' with digits,
    /// then an optional 'e' or 'E' with an optional sign and digits. Reaching the end at offset 68
    /// reads as a 0 byte. The position is saved before each digit is read, so it rests on the byte
    /// that ended a run, while '.', 'e', 'E' and a sign are consumed. Example: "12.5e-3," leaves
    /// the position on ','.
    /// </summary>
    internal unsafe static void ReadNumber(Json.Reader* c)
    {
        sbyte* current = (sbyte*)(*(int*)((nint)c + 72));
        // Starting ch at 48 ('0') makes the first loop run at least once.
        sbyte ch = 48;
        while (ch <= 57)
        {
            *(int*)((nint)c + 72) = (int)current;
            if ((nuint)current < (uint)(*(int*)((nint)c + 68)))
            {
                ch = *current;
                current++;
            }
            else
                ch = 0;
            // Bytes below 48 end the run here and the loop test ends it above 57, so only '0' to
            // '9' continue. As sbyte, bytes of 128 and up are negative and also stop the run.
            if (ch < 48)
                break;
        }
        if (ch == 46)
        {
            *(int*)((nint)c + 72) = (int)current;
            uint end = (uint)(*(int*)((nint)c + 68));
            if ((nuint)current < end)
            {
                ch = *current;
                current++;
            }
            else
                ch = 0;
            // A '.' with no digit after it stays consumed, and the position is left on the byte
            // that follows it.
            if (ch >= 48)
            {
                while (ch <= 57)
                {
                    *(int*)((nint)c + 72) = (int)current;
                    if ((nuint)current < end)
                    {
                        ch = *current;
                        current++;
                    }
                    else
                        ch = 0;
                    if (ch < 48)
                        break;
                }
            }
        }
        if (ch == 101 || ch == 69)
        {
            *(int*)((nint)c + 72) = (int)current;
            uint end = (uint)(*(int*)((nint)c + 68));
            if ((nuint)current < end)
            {
                ch = *current;
                current++;
            }
            else
                ch = 0;
            // A sign (43 '+' or 45 '-') is taken only directly after the 'e' or 'E'.
            if (ch == 43 || ch == 45)
            {
                *(int*)((nint)c + 72) = (int)current;
                if ((nuint)current < end)
                {
                    ch = *current;
                    current++;
                }
                else
                    ch = 0;
            }
            // Exponent digits are optional too: for "1e,", the position ends on ','.
            if (ch >= 48)
            {
                while (ch <= 57)
                {
                    *(int*)((nint)c + 72) = (int)current;
                    if ((nuint)current < end)
                    {
                        ch = *current;
                        current++;
                    }
                    else
                        ch = 0;
                    if (ch < 48)
                        break;
                }
            }
        }
    }

    internal unsafe static void atx(std.ii* c)
    {
        std.ii* member = (std.ii*)((nint)c + 96);
        // Works only on the member at offset 96: ayp gets it first, then cxm gets the same address
        // viewed as std.df.
        ayp(member);
        cxm((std.df*)member);
    }

    internal unsafe static Json.Value* ReaderCurrentValue(Json.Reader* c)
    {
        // Dereferences the slot that bbz returns for the reader's own address read as std.iy, the
        // same call TopValue makes for a std.ig.
        return *bbz((std.iy*)c);
    }

    internal unsafe static void GetLocationLineAndColumn(Json.Reader* c, sbyte* location, int* line, int* column)
    {
        sbyte* current = (sbyte*)(*(int*)((nint)c + 64));
        sbyte* lineStart = current;
        *line = 0;
        if ((nuint)current < (nuint)location)
        {
            while ((nint)current != *(int*)((nint)c + 68))
            {
                sbyte ch = *current;
                current++;
                if (ch == 13)
                {
                    if (*current == 10)
                        current++;
                    lineStart = current;
                    (*line)++;
                }
                else if (ch == 10)
                {
                    lineStart = current;
                    (*line)++;
                }

                // The stop test comes after the break test, so a break directly before location is
                // still counted. The scan also stops at the end address at offset 68.
                if ((nuint)current >= (nuint)location)
                    break;
            }
        }
        *column = (int)(location - lineStart + 1);
        (*line)++;
    }

    internal unsafe static void DestroyReaderErrorIterator(std.ij* c)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReaderGood(Json.Reader* c)
    {
        // True only when the int at offset 36 is zero.
        return (uint)((*(int*)((nint)c + 36) == 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Works like SkipCommentTokens, using the flag at offset 112 and token kind 15.
    /// </summary>
    internal unsafe static void OurSkipCommentTokens(Json.OurReader* c, Json.OurReader.Token* token)
    {
        if (*(byte*)((nint)c + 112) != 0)
        {
            do
            {
                auw(c, token);
            }
            while (*(int*)token == 15);
        }
        else
            auw(c, token);
    }

    /// <summary>
    /// Runs the same scan as ReadNumber, with one addition. When checkInf is true and the next character
    /// is 'I', only that character is consumed and false is returned. Every other path returns
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool OurReadNumber(Json.OurReader* c, [MarshalAs(UnmanagedType.U1)] bool checkInf)
    {
        sbyte* current = (sbyte*)(*(int*)((nint)c + 72));
        // The 'I' test also needs the position to differ from the end at offset 68. At the end of
        // input, the normal scan runs instead and true is returned.
        if (checkInf && (nint)current != *(int*)((nint)c + 68) && *current == 73)
        {
            *(int*)((nint)c + 72) = (int)(current + 1);
            return false;
        }
        sbyte ch = 48;
        while (ch <= 57)
        {
            *(int*)((nint)c + 72) = (int)current;
            if ((nuint)current < (uint)(*(int*)((nint)c + 68)))
            {
                ch = *current;
                current++;
            }
            else
                ch = 0;
            if (ch < 48)
                break;
        }
        if (ch == 46)
        {
            *(int*)((nint)c + 72) = (int)current;
            uint end = (uint)(*(int*)((nint)c + 68));
            if ((nuint)current < end)
            {
                ch = *current;
                current++;
            }
            else
                ch = 0;
            if (ch >= 48)
            {
                while (ch <= 57)
                {
                    *(int*)((nint)c + 72) = (int)current;
                    if ((nuint)current < end)
                    {
                        ch = *current;
                        current++;
                    }
                    else
                        ch = 0;
                    if (ch < 48)
                        break;
                }
            }
        }
        if (ch == 101 || ch == 69)
        {
            *(int*)((nint)c + 72) = (int)current;
            uint end = (uint)(*(int*)((nint)c + 68));
            if ((nuint)current < end)
            {
                ch = *current;
                current++;
            }
            else
                ch = 0;
            if (ch == 43 || ch == 45)
            {
                *(int*)((nint)c + 72) = (int)current;
                if ((nuint)current < end)
                {
                    ch = *current;
                    current++;
                }
                else
                    ch = 0;
            }
            if (ch >= 48)
            {
                while (ch <= 57)
                {
                    *(int*)((nint)c + 72) = (int)current;
                    if ((nuint)current < end)
                    {
                        ch = *current;
                        current++;
                    }
                    else
                        ch = 0;
                    if (ch < 48)
                        break;
                }
            }
        }
        return true;
    }

    internal unsafe static Json.Value* OurReaderCurrentValue(Json.OurReader* c)
    {
        return *bbz((std.iy*)c);
    }

    /// <summary>
    /// Applies the same line and column rule as GetLocationLineAndColumn, with the same start and end offsets.
    /// </summary>
    internal unsafe static void OurGetLocationLineAndColumn(Json.OurReader* c, sbyte* location, int* line, int* column)
    {
        sbyte* current = (sbyte*)(*(int*)((nint)c + 64));
        sbyte* lineStart = current;
        *line = 0;
        if ((nuint)current < (nuint)location)
        {
            while ((nint)current != *(int*)((nint)c + 68))
            {
                sbyte ch = *current;
                current++;
                if (ch == 13)
                {
                    if (*current == 10)
                        current++;
                    lineStart = current;
                    (*line)++;
                }
                else if (ch == 10)
                {
                    lineStart = current;
                    (*line)++;
                }

                if ((nuint)current >= (nuint)location)
                    break;
            }
        }
        *column = (int)(location - lineStart + 1);
        (*line)++;
    }

    internal unsafe static void DestroyOurErrorIterator(std.il* c)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool OurReaderGood(Json.OurReader* c)
    {
        return (uint)((*(int*)((nint)c + 36) == 0) ? 1 : 0) != 0;
    }

    internal unsafe static void DestroyTree(std.io* c)
    {
        // DestroyTree and DestroyStringMap make the same call: bfd gets c twice, once as std.ja
        // and once as std.jf.
        bfd((std.ja*)c, (std.jf*)c);
    }

    internal unsafe static void awu(std.ip* c)
    {
        // Mirrors atx for the member at offset 80: awz runs first, then cxm on the same address
        // viewed as std.df.
        std.ip* member = (std.ip*)((nint)c + 80);
        awz(member);
        cxm((std.df*)member);
    }

    internal unsafe static Json.CharReader* GetCharReader(std.iq* c)
    {
        // Returns the address kept in the first four bytes of c, unchanged.
        return (Json.CharReader*)(*(int*)c);
    }

    internal unsafe static std.cn* StringVectorAt(std.ir* c, uint _Pos)
    {
        // Elements lie 24 bytes apart from the address in the first four bytes. Example: _Pos 2
        // gives that address + 48. _Pos is used as given.
        return (std.cn*)((int)(_Pos * 24u) + *(int*)c);
    }

    internal unsafe static uint StringVectorSize(std.ir* c)
    {
        // Divides the byte distance between the address at offset 4 and the one at offset 0 by 24;
        // 72 bytes apart gives 3.
        return (uint)((*(int*)((nint)c + 4) - *(int*)c) / 24);
    }

    internal unsafe static void DestroyStringVector(std.ir* c)
    {
        baa(c);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TreeIteratorEquals(std.it* c, std.it* _Right)
    {
        // Only the first field, the node address, takes part in the comparison.
        return *(int*)c == *(int*)_Right;
    }

    /// <summary>
    /// Both fields are zeroed first, so the count at offset 4 starts at 0. The first field then
    /// receives the address bhs returns, which ClearTree and TreeEnd later read as the head.
    /// </summary>
    internal unsafe static std.io* InitTree(std.io* c)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)c = (int)bhs((std.jf*)c);
        return c;
    }

    internal unsafe static std.it* FindInTree(std.iu* c, std.it* d, std.cn* _Keyval)
    {
        *(int*)d = (int)bfb(c, _Keyval);
        return d;
    }

    internal unsafe static void ClearTree(std.iu* c)
    {
        // Walks from the node linked at the head's offset 4 and stops at a node whose byte at
        // offset 13 is nonzero. For each node, bfc handles the node linked at its offset 8. The
        // walk then moves on through the link at offset 0, and only after that is the finished
        // node given to bkg.
        std.iz* head = (std.iz*)(*(int*)c);
        std.iz* node = (std.iz*)(*(int*)((nint)head + 4));
        if (*(sbyte*)((nint)node + 13) == 0)
        {
            do
            {
                bfc((std.ja*)c, (std.jf*)c, (std.iz*)(*(int*)((nint)node + 8)));
                std.iz* erased = node;
                node = (std.iz*)(*(int*)node);
                bkg((std.jf*)c, erased);
            }
            while (*(sbyte*)((nint)node + 13) == 0);
        }
        *(int*)((nint)head + 4) = (int)head;
        *(int*)head = (int)head;
        *(int*)((nint)head + 8) = (int)head;
        *(int*)((nint)c + 4) = 0;
    }

    internal unsafe static std.it* TreeEnd(std.iu* c, std.it* d)
    {
        *(int*)d = *(int*)c;
        return d;
    }

    internal unsafe static void DestroyStringMap(std.iu* c)
    {
        bfd((std.ja*)c, (std.jf*)c);
    }

    internal unsafe static void PushOurStructuredError(std.im* c, Json.OurReader.StructuredError* _Val)
    {
        EmplaceOurStructuredError(c, _Val);
    }

    internal unsafe static void EmplaceOurStructuredError(std.im* c, Json.OurReader.StructuredError* _Val)
    {
        // Appends at the address held at offset 4 when it differs from the limit at offset 8: avy
        // builds the element there and the address moves on by the 32-byte element size. When the
        // two are equal there is no free slot, and bfh gets c, that address and _Val.
        std.im* last = (std.im*)((nint)c + 4);
        uint num = (uint)(*(int*)last);
        if ((int)num != *(int*)((nint)c + 8))
        {
            Json.OurReader.StructuredError** slot = (Json.OurReader.StructuredError**)last;
            avy(*slot, _Val);
            *(int*)slot = *(int*)slot + 32;
        }
        else
            bfh(c, num, _Val);
    }

    internal unsafe static void EmplaceOurStructuredErrorUnchecked(std.im* c, Json.OurReader.StructuredError* _Val)
    {
        // Makes no comparison with offset 8: builds at the address at offset 4 and advances it by
        // 32 regardless.
        avy((Json.OurReader.StructuredError*)(*(int*)((nint)c + 4)), _Val);
        *(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 32;
    }

    internal unsafe static void DestroyOurStructuredErrorVector(std.im* c)
    {
        bai(c);
    }

    /// <summary>
    /// Takes over all three addresses of _Right and zeroes them there, so afterwards only c refers
    /// to the elements.
    /// </summary>
    internal unsafe static std.im* InitOurStructuredErrorVector(std.im* c, std.im* _Right)
    {
        *(int*)c = *(int*)_Right;
        *(int*)((nint)c + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)c + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
        return c;
    }

    internal unsafe static std.im* InitOurStructuredErrorVector(std.im* c)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool OurErrorIteratorNotEqual(std.il* c, std.il* _Right)
    {
        // Compares only the int at offset 8, the field that IncrementOurErrorIterator raises by
        // one.
        return *(int*)((nint)c + 8) != *(int*)((nint)_Right + 8);
    }

    internal unsafe static std.il* IncrementOurErrorIterator(std.il* c)
    {
        *(int*)((nint)c + 8) = *(int*)((nint)c + 8) + 1;
        return c;
    }

    internal unsafe static void ClearOurErrorDeque(std.iv* c)
    {
        bav(c);
    }

    internal unsafe static void PushOurErrorInfo(std.iv* c, Json.OurReader.ErrorInfo* _Val)
    {
        bfl(c, _Val);
    }

    internal unsafe static uint OurErrorDequeSize(std.iv* c)
    {
        // The element count is kept at offset 16.
        return (uint)(*(int*)((nint)c + 16));
    }

    /// <summary>
    /// Adds one element per axw call or removes one per bax call until the count at offset 16
    /// equals _Newsize, so at most one loop does any work. Example: size 3 and _Newsize 5 make two
    /// axw calls; size 5 and _Newsize 3 make two bax calls.
    /// </summary>
    internal unsafe static void ResizeOurErrorDeque(std.iv* c, uint _Newsize)
    {
        while ((uint)(*(int*)((nint)c + 16)) < _Newsize)
            axw(c);
        while (_Newsize < (uint)(*(int*)((nint)c + 16)))
            bax(c);
    }

    internal unsafe static void DestroyOurErrorDeque(std.iv* c)
    {
        // bav runs while the proxy is still attached. Then the proxy address is taken from the
        // first field, the field is zeroed, and the 8-byte proxy is handed to delete.
        bav(c);
        std._Container_proxy* proxy = (std._Container_proxy*)(*(int*)c);
        *(int*)c = 0;
        delete(proxy, 8u);
    }

    internal unsafe static void PushReaderStructuredError(std.ik* c, Json.Reader.StructuredError* _Val)
    {
        EmplaceReaderStructuredError(c, _Val);
    }

    /// <summary>
    /// Follows the same append rule as EmplaceOurStructuredError, handing a full buffer to bfx.
    /// </summary>
    internal unsafe static void EmplaceReaderStructuredError(std.ik* c, Json.Reader.StructuredError* _Val)
    {
        std.ik* last = (std.ik*)((nint)c + 4);
        uint num = (uint)(*(int*)last);
        if ((int)num != *(int*)((nint)c + 8))
        {
            Json.Reader.StructuredError** slot = (Json.Reader.StructuredError**)last;
            aun(*slot, _Val);
            *(int*)slot = *(int*)slot + 32;
        }
        else
            bfx(c, num, _Val);
    }

    /// <summary>
    /// As with EmplaceOurStructuredErrorUnchecked, the caller must make sure a slot is free.
    /// </summary>
    internal unsafe static void EmplaceReaderStructuredErrorUnchecked(std.ik* c, Json.Reader.StructuredError* _Val)
    {
        aun((Json.Reader.StructuredError*)(*(int*)((nint)c + 4)), _Val);
        *(int*)((nint)c + 4) = *(int*)((nint)c + 4) + 32;
    }

    internal unsafe static void DestroyReaderStructuredErrorVector(std.ik* c)
    {
        bbb(c);
    }

    internal unsafe static std.ik* InitReaderStructuredErrorVector(std.ik* c, std.ik* _Right)
    {
        *(int*)c = *(int*)_Right;
        *(int*)((nint)c + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)c + 8) = *(int*)((nint)_Right + 8);
        *(int*)_Right = 0;
        *(int*)((nint)_Right + 4) = 0;
        *(int*)((nint)_Right + 8) = 0;
        return c;
    }

    internal unsafe static std.ik* InitReaderStructuredErrorVector(std.ik* c)
    {
        *(int*)c = 0;
        *(int*)((nint)c + 4) = 0;
        *(int*)((nint)c + 8) = 0;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReaderErrorIteratorNotEqual(std.ij* c, std.ij* _Right)
    {
        return *(int*)((nint)c + 8) != *(int*)((nint)_Right + 8);
    }

    internal unsafe static std.ij* IncrementReaderErrorIterator(std.ij* c)
    {
        *(int*)((nint)c + 8) = *(int*)((nint)c + 8) + 1;
        return c;
    }

    internal unsafe static int StringBufPutBack(std.iw* c, int _Meta)
    {
        // Steps back one byte in front of the address cxz reports. This needs that address to be
        // non-null and above the one cya reports, plus one of three things: _Meta is -1, _Meta
        // equals the byte just before it, or bit 2 of the int at offset 60 is clear. Success
        // returns _Meta, or 0 when _Meta is -1, so it never equals the -1 that reports failure.
        sbyte* next = cxz((std.dn*)c);
        // Example: previous byte 'a', _Meta 'b' and bit 2 set fail with -1, and cxw is never
        // called.
        if (next != null && (nuint)next > (nuint)cya((std.dn*)c) && (-1 == _Meta || (sbyte)_Meta == *(sbyte*)((nint)next - 1) || (*(int*)((nint)c + 60) & 2) == 0))
        {
            // cxw gets -1, and only after that is _Meta written through the address cxz now
            // reports.
            cxw((std.dn*)c, -1);
            if (-1 != _Meta)
            {
                *cxz((std.dn*)c) = (sbyte)_Meta;
            }
            int result;
            if (_Meta != -1)
            {
                result = _Meta;
                return result;
            }

            result = 0;
            return result;
        }

        return -1;
    }

    internal unsafe static void ClearReaderErrorDeque(std.ix* c)
    {
        bbr(c);
    }

    internal unsafe static void PushReaderErrorInfo(std.ix* c, Json.Reader.ErrorInfo* _Val)
    {
        bgc(c, _Val);
    }

    internal unsafe static uint ReaderErrorDequeSize(std.ix* c)
    {
        return (uint)(*(int*)((nint)c + 16));
    }

    /// <summary>
    /// Uses the same one-at-a-time resize as ResizeOurErrorDeque, with ayv and bbt.
    /// </summary>
    internal unsafe static void ResizeReaderErrorDeque(std.ix* c, uint _Newsize)
    {
        while ((uint)(*(int*)((nint)c + 16)) < _Newsize)
            ayv(c);
        while (_Newsize < (uint)(*(int*)((nint)c + 16)))
            bbt(c);
    }

    internal unsafe static void DestroyReaderErrorDeque(std.ix* c)
    {
        // Uses the same release order as DestroyOurErrorDeque: bbr runs first, then the proxy
        // field is zeroed and the 8-byte proxy is deleted.
        bbr(c);
        std._Container_proxy* proxy = (std._Container_proxy*)(*(int*)c);
        *(int*)c = 0;
        delete(proxy, 8u);
    }

    internal unsafe static void PopValue(std.ig* c)
    {
        bby((std.iy*)c);
    }

    internal unsafe static void PushValue(std.ig* c, Json.Value** _Val)
    {
        bhm((std.iy*)c, _Val);
    }

    internal unsafe static Json.Value** TopValue(std.ig* c)
    {
        return bbz((std.iy*)c);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ValueStackEmpty(std.ig* c)
    {
        // Empty means the count at offset 16 is zero.
        return (uint)((*(int*)((nint)c + 16) == 0) ? 1 : 0) != 0;
    }

    internal unsafe static void DestroyValueDeque(std.iy* c)
    {
        // Uses the same order as the error deques: bbx runs, then the proxy field is zeroed and
        // the 8-byte proxy is deleted.
        bbx(c);
        std._Container_proxy* proxy = (std._Container_proxy*)(*(int*)c);
        *(int*)c = 0;
        delete(proxy, 8u);
    }

    internal unsafe static int CompareStrings(std.cn* c, std.cn* _Right)
    {
        // Finds each side's characters by the capacity rule and passes both addresses, with the
        // lengths from offset 16, to bgm. The result is whatever bgm returns.
        sbyte* right = (sbyte*)_Right;
        if (16u <= (uint)(*(int*)((nint)_Right + 20)))
            right = (sbyte*)(*(int*)_Right);
        sbyte* left = (sbyte*)c;
        if (16u <= (uint)(*(int*)((nint)c + 20)))
            left = (sbyte*)(*(int*)c);
        return bgm(left, (uint)(*(int*)((nint)c + 16)), right, (uint)(*(int*)((nint)_Right + 16)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringEmpty(std.cn* c)
    {
        return *(int*)((nint)c + 16) == 0;
    }

    internal unsafe static uint StringCapacity(std.cn* c)
    {
        return (uint)(*(int*)((nint)c + 20));
    }

    internal unsafe static void ResizeString(std.cn* c, uint _Newsize, sbyte _Ch)
    {
        // Shrinking, or keeping the same size, only lowers the length and writes a zero byte at
        // the new end: length 5 resized to 3 sets data[3] to 0. Growing hands the difference to
        // azp: length 5 resized to 8 calls azp(c, 3, _Ch).
        uint num = (uint)(*(int*)((nint)c + 16));
        if (_Newsize <= num)
        {
            *(int*)((nint)c + 16) = (int)_Newsize;
            sbyte* data = (sbyte*)c;
            if (16u <= (uint)(*(int*)((nint)c + 20)))
                data = (sbyte*)(*(int*)c);
            data[_Newsize] = 0;
        }
        else
            azp(c, _Newsize - num, _Ch);
    }

    internal unsafe static uint StringLength(std.cn* c)
    {
        return (uint)(*(int*)((nint)c + 16));
    }

    internal unsafe static sbyte* StringCStr(std.cn* c)
    {
        // Gives the same address as StringAt with offset 0; ResizeString and ResetToEmptyString
        // write a zero byte at the length position.
        sbyte* data = (sbyte*)c;
        if (16u <= (uint)(*(int*)((nint)c + 20)))
            data = (sbyte*)(*(int*)c);
        return data;
    }
}
