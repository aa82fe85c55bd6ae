/*
 * Provides raw-memory helpers for a 32-bit native layout, where pointers are stored and read as
 * 4-byte ints at fixed offsets. They cover a tree map whose 40-byte nodes hold a JSON key and
 * value, byte and wide strings with inline buffers, vectors of 24-byte strings, 148-byte user
 * records and 112-byte verify records, two JSON writers, a SHA-1 state, and owning pointers to
 * auth event objects. Both writers use a flag to choose between collecting a value into a string
 * vector and writing it out at once, and both grow and trim an indent string by a fixed step.
 * Sha1Reset loads the initial state, Sha1CountBytes adds to the 64-bit bit count, and Sha1Final
 * pads the buffered block and appends that count before the last bnj call.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// The key sits at the very start of a stored pair, so the pair address is also the key
    /// address; the value follows 8 bytes later, as PairsEqual reads it.
    /// </summary>
    internal static unsafe ELRILIAJson.Value.CZString* ConstPairKey(std.kh* _Val)
    {
        return (ELRILIAJson.Value.CZString*)_Val;
    }

    /// <summary>
    /// The iterator's first word holds the node address, and the stored pair begins 16 bytes into
    /// the node, after the link words at 0 and 8 and the flag byte at 13 that EraseTree reads.
    /// </summary>
    internal static unsafe std.kh* DerefTreeIterator(std.ka* c)
    {
        return (std.kh*)(*(int*)c + 16);
    }

    /// <summary>
    /// 107374182 is the node limit from MapMaxSize: 4294967295 / 40 rounded down, the most 40-byte nodes a
    /// 32-bit size can count. Reaching it leads to asr.
    /// </summary>
    internal static unsafe void CheckMapGrowth(std.kb* c)
    {
        // The map's element count is read from offset 4, and the check fires only when the count
        // equals the limit exactly.
        if (107374182 == *(int*)((long)c + 4))
            asr();
    }

    internal static unsafe void DestroyTempNodeHolder(std.lr* c)
    {
        // The temporary holder has the same layout as the node holder, with the allocator at 0 and
        // the node at 4, so FreeHeldNode frees it.
        FreeHeldNode((std.lp*)c);
    }

    internal static unsafe void FreeHeldNode(std.lp* c)
    {
        // Offset 4 holds the node pointer that AllocateHeldNode sets. Zero means nothing is held,
        // so freeing a holder that never got a node does nothing. delete receives 40, the node
        // size behind the MapMaxSize limit.
        uint t = (uint)(*(int*)((long)c + 4));
        if (0U != t)
        {
            uint @as = 40U;

            delete(t, @as);
        }
    }

    internal static unsafe uint MapMaxSize(std.kb* c)
    {
        return 107374182U;
    }

    internal static unsafe uint NodeAllocatorMaxSize(std.kr* A_0)
    {
        // Same limit as MapMaxSize; the allocator argument is not read.
        return 107374182U;
    }

    internal static std.kc PassPredicate(std.kc _Val)
    {
        return _Val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComparePairsEqual(std.kd* c, std.kh* _Left, std.kh* _Right)
    {
        return PairsEqual(_Left, _Right);
    }

    /// <summary>
    /// The copy-tag arguments are ignored. Like BuyNode, it passes the map as the allocator, the
    /// map's first word and the pair to copy to bhn.
    /// </summary>
    internal static unsafe std.kn* BuyNodeForCopy(std.kb* c, std.kh* _Val, std.kb._Copy_tag __unnamed001, std.co __unnamed002)
    {
        return bhn((std.kr*)c, *(int*)c, _Val);
    }

    internal static unsafe void EraseTree(std.ko* c, std.kr* _Al, std.kn* _Rootnode)
    {
        // A nonzero byte at offset 13 marks the sentinel, so an empty subtree stops at once. Each
        // pass frees the subtree under the link at offset 8 by recursion, then follows the link at
        // offset 0 in the loop. Recursion depth therefore grows only along offset-8 links.
        if (0 == *(sbyte*)((long)_Rootnode + 13L))
        {
            do
            {
                EraseTree(c, _Al, (std.kn*)*(int*)((long)_Rootnode + 8L));

                std.kn* t = _Rootnode;

                // The next node has to be read before FreeNode releases t, because the link lives
                // inside the freed node.
                _Rootnode = (std.kn*)*(int*)_Rootnode;
                FreeNode(_Al, t);
            }
            while (0 == *(sbyte*)((long)_Rootnode + 13L));
        }
    }

    internal static unsafe std.kn* ExchangeNodeWithPointer(std.kn** _Val, void** _New_val)
    {
        // Stores the new pointer and returns the old one, which passes ownership of the old node
        // to the caller.
        int c = *(int*)_Val;

        *(int*)_Val = *(int*)_New_val;
        return (std.kn*)c;
    }

    /// <summary>
    /// The pointer is cleared before AllocateNodes so that FreeHeldNode, which frees only a nonzero pointer, has
    /// nothing to release until AllocateNodes has returned.
    /// </summary>
    internal static unsafe void AllocateHeldNode(std.lp* c)
    {
        *(int*)((long)c + 4L) = 0;
        *(int*)((long)c + 4L) = AllocateNodes(*(int*)c, 1U);
    }

    /// <summary>
    /// The node pointer starts at zero, so FreeHeldNode does nothing until AllocateHeldNode stores
    /// a node.
    /// </summary>
    internal static unsafe std.lp* InitNodeHolder(std.lp* c, std.kr* _Al_)
    {
        *(int*)c = (int)_Al_;
        *(int*)((long)c + 4) = 0;
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairsEqual(std.kh* _Left, std.kh* _Right)
    {
        int c;

        // Two pairs are equal only when aua matches the keys and aur matches the values at offset
        // 8. The && skips the value comparison when the keys already differ.
        if (aua((ELRILIAJson.Value.CZString*)_Left, (ELRILIAJson.Value.CZString*)_Right) && aur((ELRILIAJson.Value*)((long)_Left + 8L), (ELRILIAJson.Value*)((long)_Right + 8L)))
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        return (byte)c != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComparePairsLess(std.kc* c, std.kh* _Left, std.kh* _Right)
    {
        // The predicate object c is not used; the ordering comes from PairLess alone.
        return PairLess(_Left, _Right);
    }

    internal static unsafe void ConstructNodePointerCopy(std.kn** _Obj, std.kn** c)
    {
        *(int*)_Obj = *(int*)c;
    }

    internal static unsafe std.kn* BuyNode(std.kb* c, std.kh* t)
    {
        return bhn((std.kr*)c, *(int*)c, t);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairLess(std.kh* _Left, std.kh* _Right)
    {
        int c;

        // Orders pairs by key first. A left key ordered before the right key gives true, a right
        // key ordered before the left gives false, and only equal keys fall through to aun on the
        // values. So for equal keys the result is aun(left value, right value).
        if (!atz((ELRILIAJson.Value.CZString*)_Left, (ELRILIAJson.Value.CZString*)_Right)
            && (atz((ELRILIAJson.Value.CZString*)_Right, (ELRILIAJson.Value.CZString*)_Left) || !aun((ELRILIAJson.Value*)((long)_Left + 8L), (ELRILIAJson.Value*)((long)_Right + 8L))))
        {
            c = 0;
        }
        else
        {
            c = 1;
        }
        return (byte)c != 0;
    }

    /// <summary>
    /// Placement form: it allocates nothing and returns the given address so an object can be built
    /// there.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where, f.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe std.ios_base* Fixed(std.ios_base* _Iosbase)
    {
        bys(_Iosbase, 2048, 3584);
        // Returns the same ios_base so calls can be chained like a manipulator.
        return _Iosbase;
    }

    internal static unsafe std.ios_base* Uppercase(std.ios_base* _Iosbase)
    {
        bys(_Iosbase, 4);
        return _Iosbase;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsControlCharacter(sbyte ch)
    {
        int c;

        // Adding 255 in a byte wraps to ch minus 1, so the test accepts ch from 1 to 31. It
        // rejects 0, which wraps to 255, and every value from 32 up. Example: ch 10 gives 9, true;
        // ch 32 gives 31, false; ch -1 gives 254, false.
        if ((byte)(ch + 255) <= 30U)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        return (byte)c != 0;
    }

    /// <summary>
    /// Returns true as soon as any byte of the NUL-terminated string is 1 to 31, using the same
    /// test as IsControlCharacter. An empty string returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ContainsControlCharacter(sbyte* str)
    {
        sbyte c = *str;

        if ((byte)c != 0)
        {
            do
            {
                byte t;
                sbyte @as = (sbyte)c;
                int by;

                if ((byte)(@as + 255) <= 30U)
                {
                    by = 1;
                }
                else
                {
                    by = 0;
                }
                t = (byte)by;
                // The pointer moves on before the test result is used. On a hit the method returns
                // at once, so the advanced pointer is not read.
                str = (sbyte*)((long)str + 1L);
                if ((byte)t != 0)
                {
                    return true;
                }
                c = *str;
            }
            while ((byte)c != 0);
        }
        return false;
    }

    internal static unsafe void bia(std.mb* c)
    {
        // Works on the member 80 bytes into c, passing it first to bjw and then, viewed as std.en,
        // to byw.
        std.mb* t = (std.mb*)((long)c + 80L);

        bjw(t);
        byw((std.en*)t);
    }

    /// <summary>
    /// Only sets the byte at offset 28; none of these helpers clears it again.
    /// </summary>
    internal static unsafe void EnableYamlCompatibility(ELRILIAJson.FastWriter* c)
    {
        *(sbyte*)((long)c + 28L) = 1;
    }

    internal static unsafe void StyledPushValue(ELRILIAJson.StyledWriter* c, std.ds* value)
    {
        // The byte at offset 72 picks the destination. When it is set, value is added to the
        // string vector at offset 4; otherwise its characters are appended to the document string
        // at offset 16.
        if (0 != *(byte*)((long)c + 72L))
        {
            EmplaceString((std.ki*)((long)c + 4L), value);
        }
        else
        {
            sbyte* t = (sbyte*)value;
            int @as;

            // Same inline-or-heap test as StringData. A capacity (offset 20) below 16 means the
            // text is inline; otherwise offset 0 holds a heap pointer. The length passed to akq
            // comes from offset 16.
            if (16U > (uint)(*(int*)((long)value + 20L)))
            {
                @as = 0;
            }
            else
            {
                @as = 1;
            }
            if ((byte)@as != 0)
            {
                t = (sbyte*)*(int*)value;
            }
            akq((std.ds*)((long)c + 16L), t, (uint)(*(int*)((long)value + 16L)));
        }
    }

    internal static unsafe void StyledWriteIndent(ELRILIAJson.StyledWriter* c)
    {
        std.ds* t, @as;
        sbyte* by;
        sbyte ch;
        sbyte* cp;
        ELRILIAJson.StyledWriter* @do;
        // Offset 32 is the length field of the document string at offset 16.
        uint id = (uint)(*(int*)((long)c + 32L));

        if ((byte)(0U == id ? 1 : 0) == 0)
        {
            uint @if = id;

            @do = (ELRILIAJson.StyledWriter*)((long)c + 16L);
            @as = (std.ds*)@do;
            cp = (sbyte*)@as;
            int @in;

            if (16U > (uint)(*(int*)((long)@as + 20L)))
            {
                @in = 0;
            }
            else
            {
                @in = 1;
            }
            if ((byte)@in != 0)
            {
                cp = (sbyte*)*(int*)@as;
            }
            // Reads the last character of the document. A trailing space skips the indent
            // entirely, a trailing newline leaves the document as is, and any other character gets
            // a newline appended first. An empty document skips this check and takes the indent
            // directly.
            ch = *(sbyte*)((int)@if + (long)cp - 1L);
            switch ((int)ch)
            {
            case 32:
                return;

            case 10:
                break;

            default:

                amb((std.ds*)@do, 10);
                break;
            }
        }
        t = (std.ds*)((long)c + 40L);
        by = (sbyte*)t;
        int @is;

        if (16U > (uint)(*(int*)((long)t + 20L)))
        {
            @is = 0;
        }
        else
        {
            @is = 1;
        }
        if ((byte)@is != 0)
        {
            by = (sbyte*)*(int*)t;
        }
        // Appends the indent string at offset 40 after the line break. Example: the document "{"
        // with indent "   " becomes "{\n   ", while "x " stays unchanged.
        akq((std.ds*)((long)c + 16L), by, (uint)(*(int*)((long)t + 16L)));
    }

    internal static unsafe void StyledWriteWithIndent(ELRILIAJson.StyledWriter* c, std.ds* value)
    {
        // Indenting first puts value on a fresh, indented line, unless the document already ended
        // in a space.
        StyledWriteIndent(c);

        sbyte* t = (sbyte*)value;
        int @as;

        if (16U > (uint)(*(int*)((long)value + 20L)))
        {
            @as = 0;
        }
        else
        {
            @as = 1;
        }
        if ((byte)@as != 0)
        {
            t = (sbyte*)*(int*)value;
        }
        akq((std.ds*)((long)c + 16L), t, (uint)(*(int*)((long)value + 16L)));
    }

    internal static unsafe void StyledUnindent(ELRILIAJson.StyledWriter* c)
    {
        // The position is the indent string's length (offset 56, the length field of the string at
        // 40) minus the step at offset 68. With length 9 and step 3, akm receives position 6.
        akm((std.ds*)((long)c + 40L), (uint)(*(int*)((long)c + 56L) - *(int*)((long)c + 68L)), 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StyledHasCommentForValue(ELRILIAJson.StyledWriter* c, ELRILIAJson.Value* value)
    {
        int t;

        // True when any of the three placements has a comment. The checks run before, then same
        // line, then after, and stop at the first hit.
        if (!awe(value, ELRILIAJson.CommentPlacement.commentBefore) && !awe(value, ELRILIAJson.CommentPlacement.commentAfterOnSameLine) && !awe(value, ELRILIAJson.CommentPlacement.commentAfter))
        {
            t = 0;
        }
        else
        {
            t = 1;
        }
        return (byte)t != 0;
    }

    internal static unsafe void StreamPushValue(ELRILIAJson.StyledStreamWriter* c, std.ds* value)
    {
        // Same choice as StyledPushValue, but the flag is at offset 68 and the vector at offset 0.
        // The direct path writes to the stream whose address is the int at offset 12.
        if (0 != *(byte*)((long)c + 68L))
        {
            EmplaceString((std.ki*)c, value);
        }
        else
        {
            WriteString((std.el*)*(int*)((long)c + 12L), value);
        }
    }

    internal static unsafe void StreamWriteIndent(ELRILIAJson.StyledStreamWriter* c)
    {
        // bly writes a newline to the stream and returns it, so the indent string at offset 16
        // starts the new line.
        WriteString(bly(*(int*)((long)c + 12L), (sbyte)10), (std.ds*)((long)c + 16L));
    }

    internal static unsafe void StreamWriteWithIndent(ELRILIAJson.StyledStreamWriter* c, std.ds* value)
    {
        // Unlike StyledWriteWithIndent, nothing checks what was written last; a newline and the
        // indent always come before value.
        WriteString(bly(*(int*)((long)c + 12L), (sbyte)10), (std.ds*)((long)c + 16L));
        WriteString((std.el*)*(int*)((long)c + 12L), value);
    }

    internal static unsafe void StreamIndent(ELRILIAJson.StyledStreamWriter* c)
    {
        // Appends the step string at offset 44 to the current indent at offset 16, which adds one
        // level of indentation.
        std.ds* t = (std.ds*)((long)c + 44L);
        sbyte* @as = (sbyte*)t;
        int by;

        if (16U > (uint)(*(int*)((long)t + 20L)))
        {
            by = 0;
        }
        else
        {
            by = 1;
        }
        if ((byte)by != 0)
        {
            @as = (sbyte*)*(int*)t;
        }
        akq((std.ds*)((long)c + 16L), @as, (uint)(*(int*)((long)t + 16L)));
    }

    internal static unsafe void StreamUnindent(ELRILIAJson.StyledStreamWriter* c)
    {
        // Offset 32 is the current indent length and offset 60 the step. Example: length 6 and
        // step 3 give position 3.
        akm((std.ds*)((long)c + 16L), (uint)(*(int*)((long)c + 32L) - *(int*)((long)c + 60L)), 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StreamHasCommentForValue(ELRILIAJson.StyledStreamWriter* c, ELRILIAJson.Value* value)
    {
        int t;

        if (!awe(value, ELRILIAJson.CommentPlacement.commentBefore) && !awe(value, ELRILIAJson.CommentPlacement.commentAfterOnSameLine) && !awe(value, ELRILIAJson.CommentPlacement.commentAfter))
        {
            t = 0;
        }
        else
        {
            t = 1;
        }
        return (byte)t != 0;
    }

    internal static unsafe std.mc* IncrementStringVectorIterator(std.mc* c)
    {
        *(int*)c += 24;
        return c;
    }

    internal static unsafe std.ds* DerefStringVectorIterator(std.mc* c)
    {
        return (std.ds*)*(int*)c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringVectorConstIteratorNotEqual(std.md* c, std.md* _Right)
    {
        // Compares raw element addresses. CheckStringVectorIteratorsCompatible checks nothing, so
        // iterators from different vectors are compared as plain addresses.
        return (byte)(0 == (byte)((*(int*)c == *(int*)_Right) ? 1 : 0) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringVectorConstIteratorEquals(std.md* c, std.md* _Right)
    {
        return (byte)((byte)((*(int*)c == *(int*)_Right) ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    internal static unsafe int StringBufPutBack(std.me* c, int _Meta)
    {
        // bzi gives the current read position and bzj the start of the buffer; putting a character
        // back needs at least one character already read.
        sbyte* t = bzi((std.ev*)c);

        if (null != t && (ulong)t > (ulong)bzj((std.ev*)c))
        {
            // The put-back is accepted in three cases: meta is -1 (only step back), the previous
            // character already equals meta, or bit 2 of the state at offset 60 is clear.
            // GetStringBufState sets that bit when mode bit 2 is absent.
            if (-1 == _Meta || *(sbyte*)((long)t - 1L) == (sbyte)_Meta || 0 == (*(int*)((long)c + 60L) & 2))
            {
                // Steps back one character, then stores meta there unless meta is -1.
                bzf((std.ev*)c, -1);
                if (-1 != _Meta)
                {
                    *bzi((std.ev*)c) = (sbyte)_Meta;
                }
                int @as;

                if (-1 != _Meta)
                {
                    @as = _Meta;
                }
                else
                {
                    // A successful put-back of -1 reports 0, so success never returns the failure
                    // value -1.
                    @as = 0;
                }
                return @as;
            }
        }
        // Returns -1 when there is no room before the read position or the overwrite is refused.
        return -1;
    }

    internal static unsafe std.ds* StringVectorAt(std.ki* c, uint _Pos)
    {
        // The address is the first element plus index times 24 bytes. There is no range check, so
        // _Pos must be below the size.
        return (std.ds*)((int)(_Pos * 24U) + *(int*)c);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringVectorEmpty(std.ki* c)
    {
        // The vector is empty exactly when the first and end pointers at offsets 0 and 4 are the
        // same.
        return (byte)((*(int*)c == *(int*)((long)c + 4)) ? 1 : 0) != 0;
    }

    internal static unsafe std.mc* StringVectorEnd(std.ki* c, std.mc* t)
    {
        *(int*)t = *(int*)((long)c + 4);
        return t;
    }

    internal static unsafe std.mc* StringVectorBegin(std.ki* c, std.mc* t)
    {
        *(int*)t = *(int*)c;
        return t;
    }

    internal static unsafe void PushString(std.ki* c, std.ds* _Val)
    {
        uint t = (uint)(*(int*)((long)c + 4));

        // Offset 4 is the end of the used elements and offset 8 the end of capacity. When room
        // remains, bke builds the new element at the end; otherwise bmi takes over with the end
        // position.
        if ((int)t != *(int*)((long)c + 8))
        {
            bke(c, _Val);
        }
        else
        {
            bmi(c, t, _Val);
        }
    }

    internal static unsafe void EmplaceString(std.ki* c, std.ds* t)
    {
        uint @as = (uint)(*(int*)((long)c + 4));

        if ((int)@as != *(int*)((long)c + 8))
        {
            bke(c, t);
        }
        else
        {
            bmi(c, @as, t);
        }
    }

    internal static unsafe std.mc* InitStringVectorIterator(std.mc* c, std.ds* A_0, std._Container_base0* A_1)
    {
        *(int*)c = (int)A_0;
        return c;
    }

    internal static unsafe void DestroyWideStringPair(std.fh* c)
    {
    }

    internal static unsafe void DestroyWideStringVal(std.fl* c)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SentryOk(std.el.sentry* c)
    {
        // The sentry's success flag is the byte at offset 4.
        return 0 != *(byte*)((long)c + 4L);
    }

    internal static unsafe sbyte* AddressOfChars(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe long FposToOffset(std.fn* c)
    {
        // The position is the sum of the two 64-bit fields at offsets 0 and 8.
        return *(long*)((long)c + 8L) + *(long*)c;
    }

    internal static unsafe void CheckStringVectorIteratorsCompatible(std.md* c, std.md* _Right)
    {
    }

    internal static unsafe std.md* IncrementStringVectorConstIterator(std.md* c)
    {
        *(int*)c += 24;
        return c;
    }

    internal static unsafe std.ds* DerefStringVectorConstIterator(std.md* c)
    {
        return (std.ds*)*(int*)c;
    }

    internal static unsafe std.md* InitStringVectorConstIterator(std.md* c, std.ds* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)c = (int)_Parg;
        return c;
    }

    internal static unsafe std.ft* WideStringAllocatorOf(std.dt* c)
    {
        return (std.ft*)c;
    }

    /// <summary>
    /// Length 0, capacity 7 and a zero first character make the inline empty state, because 7 is
    /// below the threshold of 8 that WideStringData uses.
    /// </summary>
    internal static unsafe void ResetToEmptyWideString(std.dt* c)
    {
        *(int*)((long)c + 16L) = 0;
        *(int*)((long)c + 20L) = 7;
        *(short*)c = 0;
    }

    internal static unsafe void DestroyWideStringBuffer(std.fl._Bxty* c)
    {
    }

    /// <summary>
    /// Wide variant of StringData. Eight two-byte characters fit inline, so the heap threshold is capacity
    /// 8 rather than 16.
    /// </summary>
    internal static unsafe char* WideStringData(std.fl* c)
    {
        char* t = (char*)c;
        int @as;

        if (8U > (uint)(*(int*)((long)c + 20L)))
        {
            @as = 0;
        }
        else
        {
            @as = 1;
        }
        if ((byte)@as != 0)
        {
            t = (char*)*(int*)c;
        }
        return t;
    }

    internal static unsafe int NotEof(int* _Meta)
    {
        int c = *_Meta;
        int t;

        // Maps -1 to 0 and returns every other value unchanged.
        if (-1 == c)
        {
            t = 0;
        }
        else
        {
            t = c;
        }
        return t;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CharEquals(sbyte* _Left, sbyte* _Right)
    {
        return (byte)((*_Left == *_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Turns mode bits into state bits: mode bit 1 absent gives 4, mode bit 2 absent gives 2, bit 8
    /// passes through, and bit 4 becomes 16. Examples: mode 3 gives 0, mode 1 gives 2, mode 2 gives
    /// 4, mode 10 gives 12.
    /// </summary>
    internal static int GetStringBufState(int _Mode)
    {
        int @as = 0;
        int c = @as;
        int t;

        if (0 != (_Mode & 1))
        {
            t = c;
        }
        else
        {
            t = 4;
        }
        @as = t;
        if (0 == (_Mode & 2))
        {
            @as |= 2;
        }
        if (0 != (_Mode & 8))
        {
            @as |= 8;
        }
        if (0 != (_Mode & 4))
        {
            @as |= 16;
        }
        return @as;
    }

    internal static unsafe std.ft* WidePairAllocatorOf(std.fh* c)
    {
        return (std.ft*)c;
    }

    internal static unsafe std.ft* ConstWideStringAllocatorOf(std.dt* c)
    {
        return (std.ft*)c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLargeWideString(std.fl* c)
    {
        int t;

        // Uses the same threshold of 8 as WideStringData.
        if (8U > (uint)(*(int*)((long)c + 20L)))
        {
            t = 0;
        }
        else
        {
            t = 1;
        }
        return (byte)t != 0;
    }

    internal static unsafe std.ft* CopyWideCharAllocator(std.ft* c, std.ft* _Al)
    {
        return c;
    }

    internal static unsafe void AssignWideChar(char* _Left, char* _Right)
    {
        *(short*)_Left = *(short*)_Right;
    }

    internal static unsafe std.ft* ConstWidePairAllocatorOf(std.fh* c)
    {
        return (std.ft*)c;
    }

    internal static unsafe uint WideStringMaxSize(std.dt* c)
    {
        // One below the 2147483647 that WideCharAllocatorMaxSize returns.
        return 2147483646U;
    }

    internal static unsafe char* AllocateWideChars(std.ft* c, uint _Count)
    {
        // Counts above 2147483647 go to agm before the byte size is formed, so count * 2 stays
        // within 32 bits. The largest count allowed gives 4294967294.
        if (_Count > 2147483647U)
        {
            agm();
        }

        uint t = _Count * 2U;

        void* @as;

        // Sizes of 4096 bytes or more go through arn, smaller nonzero sizes through new, and zero
        // gives null. Example: 2048 characters are 4096 bytes and use arn; 10 characters are 20
        // bytes and use new.
        if (t >= 4096U)
        {
            @as = arn(t);
        }
        else if (0U != t)
        {
            @as = @new(t);
        }
        else
        {
            @as = null;
        }
        return (char*)@as;
    }

    internal static unsafe uint WideCharAllocatorMaxSize(std.ft* A_0)
    {
        return 2147483647U;
    }

    internal static unsafe std.my* blz(std.my* c, sbyte _Ch)
    {
        *(sbyte*)c = _Ch;
        return c;
    }

    internal static unsafe std.el* WriteString(std.el* _Ostr, std.ds* _Str)
    {
        sbyte* c;
        // The length comes from offset 16 and the text from the same inline-or-heap test as
        // StringData; bmy receives both.
        uint t = (uint)(*(int*)((long)_Str + 16L));

        c = (sbyte*)_Str;

        int @as;

        if (16U > (uint)(*(int*)((long)_Str + 20L)))
        {
            @as = 0;
        }
        else
        {
            @as = 1;
        }
        if ((byte)@as != 0)
        {
            c = (sbyte*)*(int*)_Str;
        }
        return bmy(_Ostr, c, t);
    }

    internal static unsafe sbyte** MaxOfPointers(sbyte** _Left, sbyte** _Right)
    {
        sbyte** c;

        // Compares the pointers as unsigned 32-bit addresses and returns the left one on a tie.
        if ((uint)(*(int*)_Left) >= (uint)(*(int*)_Right))
        {
            c = _Left;
        }
        else
        {
            c = _Right;
        }
        return c;
    }

    internal static unsafe std.me* bme(std.me* _Val)
    {
        return _Val;
    }

    internal static unsafe std.kx* bmf(std.kx* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ds* ForwardStringRef(std.ds* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ft* MoveWideCharAllocator(std.ft* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte* CharsToAddress(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyWideCharPointer(char** _Obj)
    {
    }

    internal static unsafe char* UnfancyWideChars(char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.fl* AddressOfWideStringVal(std.fl* _Val)
    {
        return _Val;
    }

    internal static unsafe void ConstructWideCharPointer(char** _Obj, char** c)
    {
        *(int*)_Obj = *(int*)c;
    }

    internal static unsafe std.fl* AddressOfConstWideStringVal(std.fl* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same guard as AllocateWideChars; returns the count shifted left by one as the byte size.
    /// </summary>
    internal static uint SizeOfWideChars(uint _Count)
    {
        if (_Count > 2147483647U)
        {
            agm();
        }

        return _Count << 1;
    }

    internal static unsafe std.my* bmt(std.my* c, sbyte _Ch)
    {
        *(sbyte*)c = _Ch;
        return c;
    }

    internal static unsafe sbyte* StringData(std.ds* c)
    {
        // A capacity (offset 20) below 16 means the characters are stored inline at the object's
        // start; otherwise the first word is a heap pointer. Example: capacity 15 reads inline,
        // capacity 31 follows the pointer.
        sbyte* t = (sbyte*)c;
        int @as;

        if (16U > (uint)(*(int*)((long)c + 20L)))
        {
            @as = 0;
        }
        else
        {
            @as = 1;
        }
        if ((byte)@as != 0)
        {
            t = (sbyte*)*(int*)c;
        }
        return t;
    }

    internal static unsafe std.fl._Bxty* InitWideStringBuffer(std.fl._Bxty* c)
    {
        return c;
    }

    internal static unsafe std.ft* ForwardWideCharAllocator(std.ft* _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** AddressOfWideCharPointer(char** _Val)
    {
        return _Val;
    }

    internal static unsafe char** MoveWideCharPointer(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the 64-bit bit count (low word at 24, high word at 28) and the buffered byte count at
    /// 96. Then it loads the five chaining words at offsets 4 to 20 with the standard SHA-1 initial
    /// values.
    /// </summary>
    internal static unsafe void Sha1Reset(SHA1* c)
    {
        *(int*)((long)c + 24L) = 0;
        *(int*)((long)c + 28L) = 0;
        *(int*)((long)c + 96L) = 0;
        *(int*)((long)c + 4L) = 1732584193;
        *(int*)((long)c + 8L) = -271733879;
        *(int*)((long)c + 12L) = -1732584194;
        *(int*)((long)c + 16L) = 271733878;
        *(int*)((long)c + 20L) = -1009589776;
    }

    /// <summary>
    /// Records len as the byte count held in the 64-byte block buffer at offsets 32 to 95, then
    /// adds len * 8 to the bit count.
    /// </summary>
    internal static unsafe void Sha1CountBytes(SHA1* c, int nDealDataLen)
    {
        *(int*)((long)c + 96L) = nDealDataLen;

        *(int*)((long)c + 24L) += nDealDataLen << 3;

        // Adding len * 8 can wrap the low word, and a wrapped sum is smaller than what was added,
        // which signals a carry. The bits that len << 3 lost return as len >> 29 in the high word.
        // Example: low 0xFFFFFFF8 plus len 2 (16 bits) gives 8, which is below 16, so the high
        // word gains 1.
        if ((uint)(*(int*)((long)c + 24L)) < (uint)(nDealDataLen << 3))
            (*(int*)((long)c + 28L))++;
        *(int*)((long)c + 28L) += (int)((uint)nDealDataLen >> 29);
    }

    internal static unsafe void Sha1Final(SHA1* c)
    {
        int t;
        int @as = *(int*)((long)c + 96L);

        // The marker byte 0x80 (-128) goes at the buffered count, then zero padding follows. A
        // count above 55 leaves no room for the 8 length bytes, so that block is zeroed to 64,
        // sent through bnj, and a second block is zeroed up to 56. Example: 20 bytes put the
        // marker at 20 and zeros through 55; 60 bytes put the marker at 60 and zeros 61 to 63,
        // then take one bnj call.
        if (@as > 55)
        {
            *(sbyte*)((long)c + @as + 32L) = -128;
            (*(int*)((long)c + 96L))++;
            t = *(int*)((long)c + 96L);
            if (t < 64)
            {
                do
                {
                    *(sbyte*)((long)c + t + 32L) = 0;

                    (*(int*)((long)c + 96L))++;
                    t = *(int*)((long)c + 96L);
                }
                while (t < 64);
            }
            bnj(c);
            // The second zero fill starts from whatever count bnj left at offset 96, and runs only
            // if that count is below 56.
            if (*(int*)((long)c + 96L) < 56)
            {
                do
                {
                    *(sbyte*)(*(int*)((long)c + 96L) + (long)c + 32L) = 0;

                    (*(int*)((long)c + 96L))++;
                    t = *(int*)((long)c + 96L);
                }
                while (t < 56);
            }
        }
        else
        {
            *(sbyte*)((long)c + @as + 32L) = -128;
            (*(int*)((long)c + 96L))++;
            t = *(int*)((long)c + 96L);
            if (t < 56)
            {
                do
                {
                    *(sbyte*)((long)c + t + 32L) = 0;

                    (*(int*)((long)c + 96L))++;
                    t = *(int*)((long)c + 96L);
                }
                while (t < 56);
            }
        }
        *(sbyte*)((long)c + 88L) = *(sbyte*)((long)c + 31L);
        *(sbyte*)((long)c + 89L) = *(sbyte*)((long)c + 30L);
        *(sbyte*)((long)c + 90L) = *(sbyte*)((long)c + 29L);
        *(sbyte*)((long)c + 91L) = (sbyte)(*(int*)((long)c + 28L));
        *(sbyte*)((long)c + 92L) = *(sbyte*)((long)c + 27L);
        *(sbyte*)((long)c + 93L) = *(sbyte*)((long)c + 26L);
        *(sbyte*)((long)c + 94L) = *(sbyte*)((long)c + 25L);
        *(sbyte*)((long)c + 95L) = (sbyte)(*(int*)((long)c + 24L));

        // Before this last block, bytes 88 to 95 (block bytes 56 to 63) receive the 64-bit bit
        // count in big-endian order: high-word bytes 31 down to 28, then low-word bytes 27 down to
        // 24, so the most significant byte comes first.
        bnj(c);
    }

    internal static unsafe uint Sha1RotateLeft(SHA1* c, int bits, uint word)
    {
        // Bits shifted out on the left come back on the right. Example: bits 5 and word 0x80000001
        // give 0x00000020 | 0x00000010 = 0x00000030. The c argument is not used.
        return word >> 32 - bits | word << bits;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ValueIteratorNotEqual(ELRILIAJson.ValueIteratorBase* c, ELRILIAJson.ValueIteratorBase* other)
    {
        return (byte)(!atj(c, other) ? 1 : 0) != 0;
    }

    internal static unsafe ELRILIAJson.ValueIterator* ValueIteratorPreIncrement(ELRILIAJson.ValueIterator* c)
    {
        atg((ELRILIAJson.ValueIteratorBase*)c);
        return c;
    }

    internal static unsafe ELRILIAJson.Value* ValueIteratorDeref(ELRILIAJson.ValueIterator* c)
    {
        return atf((ELRILIAJson.ValueIteratorBase*)c);
    }

    internal static unsafe int AuthErrorCode(udbauth.AuthError* c)
    {
        // The error code is the first int of the object.
        return *(int*)c;
    }

    internal static unsafe int bny(udbauth.AuthBaseEvent* c)
    {
        return *(int*)c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TranslateString(std.ds* outString, string inString)
    {
        // A null or empty input returns false without touching outString.
        if (null != inString && (int)inString.Length != 0)
        {
            // Converts the text to an ANSI copy in unmanaged memory; the loop finds its
            // terminating zero, so amd receives the byte length rather than inString.Length.
            sbyte* c = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(inString);
            sbyte* t = c;
            if ((byte)(*c) != 0)
            {
                do
                {
                    t = (sbyte*)((long)t + 1L);
                }
                while ((byte)(*t) != 0);
            }
            nint @as;
            int by = (int)((long)t - (long)c);

            amd(outString, c, (uint)by);

            @as = new IntPtr((void*)c);
            // The unmanaged copy is released after amd, and the method reports true for any
            // non-empty input.
            Marshal.FreeHGlobal(@as);
            return true;
        }
        return false;
    }

    internal static unsafe udbauth.NextVerify* DerefNextVerifyIterator(std.nz* c)
    {
        return (udbauth.NextVerify*)*(int*)c;
    }

    internal static unsafe udbauth.NextVerify* UnfancyNextVerify(udbauth.NextVerify* _Ptr)
    {
        return _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NextVerifyConstIteratorEquals(std.oa* c, std.oa* _Right)
    {
        return (byte)((byte)((*(int*)c == *(int*)_Right) ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    internal static unsafe udbauth.TimeoutEvent* TimeoutEventPtrGet(std.ob* c)
    {
        return (udbauth.TimeoutEvent*)*(int*)c;
    }

    internal static unsafe udbauth.TimeoutEvent* TimeoutEventPtrArrow(std.ob* c)
    {
        return (udbauth.TimeoutEvent*)*(int*)c;
    }

    internal static unsafe void DestroyTimeoutEventPtr(std.ob* c)
    {
        // Owning pointer: destroy runs bsf on the object, then frees its 144 bytes, and skips a
        // null pointer. The holders below follow the same pattern with their own cleanup call and
        // sizes 168, 136, 192, 216 and 544.
        udbauth.TimeoutEvent* t = (udbauth.TimeoutEvent*)*(int*)c;

        if (null != t)
        {
            bsf(t);
            delete(t, 144U);
        }
    }

    internal static unsafe std.ob* InitTimeoutEventPtr(std.ob* c, udbauth.TimeoutEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.KickOffEvent* KickOffEventPtrGet(std.oc* c)
    {
        return (udbauth.KickOffEvent*)*(int*)c;
    }

    internal static unsafe void DestroyKickOffEventPtr(std.oc* c)
    {
        udbauth.KickOffEvent* t = (udbauth.KickOffEvent*)*(int*)c;

        if (null != t)
        {
            bsg(t);
            delete(t, 168U);
        }
    }

    internal static unsafe std.oc* InitKickOffEventPtr(std.oc* c, udbauth.KickOffEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.SendSmsEvent* SendSmsEventPtrGet(std.od* c)
    {
        return (udbauth.SendSmsEvent*)*(int*)c;
    }

    internal static unsafe udbauth.SendSmsEvent* SendSmsEventPtrArrow(std.od* c)
    {
        return (udbauth.SendSmsEvent*)*(int*)c;
    }

    internal static unsafe void DestroySendSmsEventPtr(std.od* c)
    {
        udbauth.SendSmsEvent* t = (udbauth.SendSmsEvent*)*(int*)c;

        if (null != t)
        {
            bsh(t);
            delete(t, 136U);
        }
    }

    internal static unsafe std.od* InitSendSmsEventPtr(std.od* c, udbauth.SendSmsEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.RegisterEvent* RegisterEventPtrGet(std.oe* c)
    {
        return (udbauth.RegisterEvent*)*(int*)c;
    }

    internal static unsafe udbauth.RegisterEvent* RegisterEventPtrArrow(std.oe* c)
    {
        return (udbauth.RegisterEvent*)*(int*)c;
    }

    internal static unsafe void DestroyRegisterEventPtr(std.oe* c)
    {
        udbauth.RegisterEvent* t = (udbauth.RegisterEvent*)*(int*)c;

        if (null != t)
        {
            bsi(t);
            delete(t, 192U);
        }
    }

    internal static unsafe std.oe* InitRegisterEventPtr(std.oe* c, udbauth.RegisterEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.AnonymousEvent* AnonymousEventPtrGet(std.of* c)
    {
        return (udbauth.AnonymousEvent*)*(int*)c;
    }

    internal static unsafe udbauth.AnonymousEvent* AnonymousEventPtrArrow(std.of* c)
    {
        return (udbauth.AnonymousEvent*)*(int*)c;
    }

    internal static unsafe void DestroyAnonymousEventPtr(std.of* c)
    {
        udbauth.AnonymousEvent* t = (udbauth.AnonymousEvent*)*(int*)c;

        if (null != t)
        {
            bsj(t);
            delete(t, 216U);
        }
    }

    internal static unsafe std.of* InitAnonymousEventPtr(std.of* c, udbauth.AnonymousEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.LoginEvent* LoginEventPtrGet(std.og* c)
    {
        return (udbauth.LoginEvent*)*(int*)c;
    }

    internal static unsafe udbauth.LoginEvent* LoginEventPtrArrow(std.og* c)
    {
        return (udbauth.LoginEvent*)*(int*)c;
    }

    internal static unsafe void DestroyLoginEventPtr(std.og* c)
    {
        udbauth.LoginEvent* t = (udbauth.LoginEvent*)*(int*)c;

        if (null != t)
        {
            bsk(t);
            delete(t, 544U);
        }
    }

    internal static unsafe std.og* InitLoginEventPtr(std.og* c, udbauth.LoginEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe void ClearUserInfoVector(std.oh* c)
    {
        udbauth.YYUserInfo* t;
        udbauth.YYUserInfo* @as = (udbauth.YYUserInfo*)*(int*)((long)c + 4);

        // Walks the 148-byte elements from begin (offset 0) to end (offset 4) calling bpj on each,
        // then resets end to begin. The capacity word at offset 8 is left unchanged.
        for (t = (udbauth.YYUserInfo*)*(int*)c; t != @as; t = (udbauth.YYUserInfo*)((long)t + 148L))
        {
            bpj(t);
        }
        *(int*)((long)c + 4) = *(int*)c;
    }

    internal static unsafe void PushUserInfo(std.oh* c, udbauth.YYUserInfo* _Val)
    {
        EmplaceUserInfo(c, _Val);
    }

    internal static unsafe void EmplaceUserInfo(std.oh* c, udbauth.YYUserInfo* t)
    {
        udbauth.YYUserInfo** @as;
        uint by;
        std.oh* ch = (std.oh*)((long)c + 4);

        by = (uint)(*(int*)ch);
        // Same growth rule as PushString, with 148-byte elements. While end differs from the
        // capacity end at offset 8, bpg builds the element at end and end moves by 148; otherwise
        // btg takes over.
        if ((int)by != *(int*)((long)c + 8))
        {
            @as = (udbauth.YYUserInfo**)ch;
            bpg(*(int*)@as, t);
            *(int*)@as += 148;
        }
        else
        {
            btg(c, by, t);
        }
    }

    internal static unsafe void EmplaceUserInfoUnchecked(std.oh* c, udbauth.YYUserInfo* t)
    {
        // Nothing checks capacity here, so callers must already know that end is below the
        // capacity word at offset 8.
        bpg(*(int*)((long)c + 4), t);
        *(int*)((long)c + 4) += 148;
    }

    internal static unsafe void DestroyUserInfoVector(std.oh* c)
    {
        bsr(c);
    }

    /// <summary>
    /// Begin, end and capacity end all start at zero, so the vector reads as empty and owns no
    /// storage.
    /// </summary>
    internal static unsafe std.oh* InitUserInfoVector(std.oh* c)
    {
        *(int*)c = 0;
        *(int*)((long)c + 4L) = 0;
        *(int*)((long)c + 8L) = 0;
        return c;
    }

    internal static unsafe uint NextVerifyVectorSize(std.oi* c)
    {
        // The byte distance between end and begin, divided by the 112-byte element size. Example:
        // 336 bytes apart gives 3 elements.
        return (uint)((*(int*)((long)c + 4) - *(int*)c) / 112);
    }

    internal static unsafe std.nz* NextVerifyVectorEnd(std.oi* c, std.nz* t)
    {
        *(int*)t = *(int*)((long)c + 4);
        return t;
    }

    internal static unsafe std.nz* NextVerifyVectorBegin(std.oi* c, std.nz* t)
    {
        *(int*)t = *(int*)c;
        return t;
    }
}
