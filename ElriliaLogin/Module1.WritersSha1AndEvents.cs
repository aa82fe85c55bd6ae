using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    internal static unsafe ELRILIAJson.Value.CZString* bgm(std.kh* _Val)
    {
        return (ELRILIAJson.Value.CZString*)_Val;
    }

    internal static unsafe std.kh* bgn(std.ka* c)
    {
        return (std.kh*)(*(int*)c + 16);
    }

    /// <summary>
    /// 107374182 is the node limit from bgs: 4294967295 / 40 rounded down, the most 40-byte nodes a
    /// 32-bit size can count. Reaching it leads to asr.
    /// </summary>
    internal static unsafe void bgp(std.kb* c)
    {
        if (107374182 == *(int*)((long)c + 4))
            asr();
    }

    internal static unsafe void bgq(std.lr* c)
    {
        bgr((std.lp*)c);
    }

    /// <summary>
    /// Frees the held 40-byte node, and only when the pointer at 4 is nonzero.
    /// </summary>
    internal static unsafe void bgr(std.lp* c)
    {
        uint t = (uint)(*(int*)((long)c + 4));
        if (0U != t)
        {
            uint @as = 40U;

            delete(t, @as);
        }
    }

    internal static unsafe uint bgs(std.kb* c)
    {
        return 107374182U;
    }

    internal static unsafe uint bgt(std.kr* A_0)
    {
        return 107374182U;
    }

    internal static std.kc bgv(std.kc _Val)
    {
        return _Val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bgx(std.kd* c, std.kh* _Left, std.kh* _Right)
    {
        return bhg(_Left, _Right);
    }

    internal static unsafe std.kn* bha(std.kb* c, std.kh* _Val, std.kb._Copy_tag __unnamed001, std.co __unnamed002)
    {
        return bhn((std.kr*)c, *(int*)c, _Val);
    }

    /// <summary>
    /// Erases a subtree. The right child at 8 is handled by recursion and the left child at 0 by
    /// the loop. Each node is freed only after its right subtree is gone and its left link has been
    /// read. The byte at 13 marks the sentinel, so an empty subtree frees nothing.
    /// </summary>
    internal static unsafe void bhb(std.ko* c, std.kr* _Al, std.kn* _Rootnode)
    {
        if (0 == *(sbyte*)((long)_Rootnode + 13L))
        {
            do
            {
                bhb(c, _Al, (std.kn*)*(int*)((long)_Rootnode + 8L));

                std.kn* t = _Rootnode;

                _Rootnode = (std.kn*)*(int*)_Rootnode;
                bci(_Al, t);
            }
            while (0 == *(sbyte*)((long)_Rootnode + 13L));
        }
    }

    /// <summary>
    /// Stores the new pointer and returns the old one.
    /// </summary>
    internal static unsafe std.kn* bhc(std.kn** _Val, void** _New_val)
    {
        int c = *(int*)_Val;

        *(int*)_Val = *(int*)_New_val;
        return (std.kn*)c;
    }

    /// <summary>
    /// The pointer is cleared before bdd so that bgr, which frees only a nonzero pointer, has
    /// nothing to release until bdd has returned.
    /// </summary>
    internal static unsafe void bhe(std.lp* c)
    {
        *(int*)((long)c + 4L) = 0;
        *(int*)((long)c + 4L) = bdd(*(int*)c, 1U);
    }

    internal static unsafe std.lp* bhf(std.lp* c, std.kr* _Al_)
    {
        *(int*)c = (int)_Al_;
        *(int*)((long)c + 4) = 0;
        return c;
    }

    /// <summary>
    /// Pair equality: both the key (CZString at 0) and the value (at 8) must match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bhg(std.kh* _Left, std.kh* _Right)
    {
        int c;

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
    internal static unsafe bool bhh(std.kc* c, std.kh* _Left, std.kh* _Right)
    {
        return bhm(_Left, _Right);
    }

    internal static unsafe void bhj(std.kn** _Obj, std.kn** c)
    {
        *(int*)_Obj = *(int*)c;
    }

    internal static unsafe std.kn* bhk(std.kb* c, std.kh* t)
    {
        return bhn((std.kr*)c, *(int*)c, t);
    }

    /// <summary>
    /// Pair ordering: true when the left key is smaller, or when neither key is smaller and the
    /// left value is smaller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bhm(std.kh* _Left, std.kh* _Right)
    {
        int c;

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

    internal static unsafe void* @new(uint __unnamed000, void* _Where, f.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe std.ios_base* bhq(std.ios_base* _Iosbase)
    {
        bys(_Iosbase, 2048, 3584);
        return _Iosbase;
    }

    internal static unsafe std.ios_base* bhr(std.ios_base* _Iosbase)
    {
        bys(_Iosbase, 4);
        return _Iosbase;
    }

    /// <summary>
    /// (byte)(ch + 255) equals ch - 1 modulo 256, so only bytes 1 to 31 pass. Example: 10 gives 9
    /// and is true, while 0 gives 255 and 32 gives 31, both false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bhv(sbyte ch)
    {
        int c;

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
    /// test as bhv. An empty string returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bhx(sbyte* str)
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
        std.mb* t = (std.mb*)((long)c + 80L);

        bjw(t);
        byw((std.en*)t);
    }

    internal static unsafe void bif(ELRILIAJson.FastWriter* c)
    {
        *(sbyte*)((long)c + 28L) = 1;
    }

    /// <summary>
    /// With the flag at 72 set, values are collected into the child list at 4 instead of being
    /// written into the document at 16.
    /// </summary>
    internal static unsafe void bin(ELRILIAJson.StyledWriter* c, std.ds* value)
    {
        if (0 != *(byte*)((long)c + 72L))
        {
            bkd((std.ki*)((long)c + 4L), value);
        }
        else
        {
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
    }

    /// <summary>
    /// Starts a new indented line in the document at 16. An empty document gets only the indent,
    /// and a trailing space gets nothing. After a newline only the indent is added; after anything
    /// else, a newline and then the indent.
    /// </summary>
    internal static unsafe void bio(ELRILIAJson.StyledWriter* c)
    {
        std.ds* t, @as;
        sbyte* by;
        sbyte ch;
        sbyte* cp;
        ELRILIAJson.StyledWriter* @do;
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
        akq((std.ds*)((long)c + 16L), by, (uint)(*(int*)((long)t + 16L)));
    }

    internal static unsafe void bip(ELRILIAJson.StyledWriter* c, std.ds* value)
    {
        bio(c);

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

    /// <summary>
    /// Shortens the indent at 40 by the step at 68. Because the subtraction is unsigned, the length
    /// at 56 must be at least that step.
    /// </summary>
    internal static unsafe void bir(ELRILIAJson.StyledWriter* c)
    {
        akm((std.ds*)((long)c + 40L), (uint)(*(int*)((long)c + 56L) - *(int*)((long)c + 68L)), 0);
    }

    /// <summary>
    /// True when the value carries a comment in any of the three placements.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool biu(ELRILIAJson.StyledWriter* c, ELRILIAJson.Value* value)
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

    /// <summary>
    /// With the flag at 68 set, values go to the child list at c; otherwise they go straight to the
    /// stream at 12.
    /// </summary>
    internal static unsafe void bjb(ELRILIAJson.StyledStreamWriter* c, std.ds* value)
    {
        if (0 != *(byte*)((long)c + 68L))
        {
            bkd((std.ki*)c, value);
        }
        else
        {
            bmc((std.el*)*(int*)((long)c + 12L), value);
        }
    }

    /// <summary>
    /// Writes a newline and then the indent to the stream.
    /// </summary>
    internal static unsafe void bjc(ELRILIAJson.StyledStreamWriter* c)
    {
        bmc(bly(*(int*)((long)c + 12L), (sbyte)10), (std.ds*)((long)c + 16L));
    }

    internal static unsafe void bjd(ELRILIAJson.StyledStreamWriter* c, std.ds* value)
    {
        bmc(bly(*(int*)((long)c + 12L), (sbyte)10), (std.ds*)((long)c + 16L));
        bmc((std.el*)*(int*)((long)c + 12L), value);
    }

    internal static unsafe void bje(ELRILIAJson.StyledStreamWriter* c)
    {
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

    /// <summary>
    /// Same for the stream writer: indent at 16, step at 60, and the length at 32 must be at least
    /// the step.
    /// </summary>
    internal static unsafe void bjf(ELRILIAJson.StyledStreamWriter* c)
    {
        akm((std.ds*)((long)c + 16L), (uint)(*(int*)((long)c + 32L) - *(int*)((long)c + 60L)), 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bji(ELRILIAJson.StyledStreamWriter* c, ELRILIAJson.Value* value)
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

    internal static unsafe std.mc* bjl(std.mc* c)
    {
        *(int*)c += 24;
        return c;
    }

    internal static unsafe std.ds* bjm(std.mc* c)
    {
        return (std.ds*)*(int*)c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bjn(std.md* c, std.md* _Right)
    {
        return (byte)(0 == (byte)((*(int*)c == *(int*)_Right) ? 1 : 0) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bjo(std.md* c, std.md* _Right)
    {
        return (byte)((byte)((*(int*)c == *(int*)_Right) ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Puts one character back, but only when the get position is above the buffer start. Meta must
    /// also be -1, match the previous character, or bit 2 at 60 must be clear. On success -1 is
    /// returned as 0 and other values unchanged; otherwise the result is -1.
    /// </summary>
    internal static unsafe int bjs(std.me* c, int _Meta)
    {
        sbyte* t = bzi((std.ev*)c);

        if (null != t && (ulong)t > (ulong)bzj((std.ev*)c))
        {
            if (-1 == _Meta || *(sbyte*)((long)t - 1L) == (sbyte)_Meta || 0 == (*(int*)((long)c + 60L) & 2))
            {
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
                    @as = 0;
                }
                return @as;
            }
        }
        return -1;
    }

    /// <summary>
    /// No bounds check is made; _Pos must be below the count, at 24 bytes per string.
    /// </summary>
    internal static unsafe std.ds* bjy(std.ki* c, uint _Pos)
    {
        return (std.ds*)((int)(_Pos * 24U) + *(int*)c);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bjz(std.ki* c)
    {
        return (byte)((*(int*)c == *(int*)((long)c + 4)) ? 1 : 0) != 0;
    }

    internal static unsafe std.mc* bka(std.ki* c, std.mc* t)
    {
        *(int*)t = *(int*)((long)c + 4);
        return t;
    }

    internal static unsafe std.mc* bkb(std.ki* c, std.mc* t)
    {
        *(int*)t = *(int*)c;
        return t;
    }

    /// <summary>
    /// Appends through bke while end differs from the capacity end at 8; a full vector goes to bmi.
    /// </summary>
    internal static unsafe void cbg(std.ki* c, std.ds* _Val)
    {
        uint t = (uint)(*(int*)((long)c + 4));

        if ((int)t != *(int*)((long)c + 8))
        {
            bke(c, _Val);
        }
        else
        {
            bmi(c, t, _Val);
        }
    }

    internal static unsafe void bkd(std.ki* c, std.ds* t)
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

    internal static unsafe std.mc* bkj(std.mc* c, std.ds* A_0, std._Container_base0* A_1)
    {
        *(int*)c = (int)A_0;
        return c;
    }

    internal static unsafe void bkk(std.fh* c)
    {
    }

    internal static unsafe void bkl(std.fl* c)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bkm(std.el.sentry* c)
    {
        return 0 != *(byte*)((long)c + 4L);
    }

    internal static unsafe sbyte* bkp(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe long bkq(std.fn* c)
    {
        return *(long*)((long)c + 8L) + *(long*)c;
    }

    internal static unsafe void bks(std.md* c, std.md* _Right)
    {
    }

    internal static unsafe std.md* bkt(std.md* c)
    {
        *(int*)c += 24;
        return c;
    }

    internal static unsafe std.ds* bku(std.md* c)
    {
        return (std.ds*)*(int*)c;
    }

    internal static unsafe std.md* bkv(std.md* c, std.ds* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)c = (int)_Parg;
        return c;
    }

    internal static unsafe std.ft* bkz(std.dt* c)
    {
        return (std.ft*)c;
    }

    /// <summary>
    /// Sets up an empty inline wide string: length 0, capacity 7 (8 slots less the terminator),
    /// first character zero.
    /// </summary>
    internal static unsafe void blb(std.dt* c)
    {
        *(int*)((long)c + 16L) = 0;
        *(int*)((long)c + 20L) = 7;
        *(short*)c = 0;
    }

    internal static unsafe void bld(std.fl._Bxty* c)
    {
    }

    /// <summary>
    /// Wide variant of bmv. Eight two-byte characters fit inline, so the heap threshold is capacity
    /// 8 rather than 16.
    /// </summary>
    internal static unsafe char* ble(std.fl* c)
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

    /// <summary>
    /// Maps -1 to 0 and passes every other value through, so -1 never comes out.
    /// </summary>
    internal static unsafe int blg(int* _Meta)
    {
        int c = *_Meta;
        int t;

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
    internal static unsafe bool blh(sbyte* _Left, sbyte* _Right)
    {
        return (byte)((*_Left == *_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Maps mode bits: bit 1 clear gives 4, bit 2 clear adds 2, bit 8 adds 8, bit 4 adds 16.
    /// Examples: 3 gives 0, 2 gives 4, 1 gives 2, 12 gives 30.
    /// </summary>
    internal static int bll(int _Mode)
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

    internal static unsafe std.ft* blm(std.fh* c)
    {
        return (std.ft*)c;
    }

    internal static unsafe std.ft* cbt(std.dt* c)
    {
        return (std.ft*)c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool blp(std.fl* c)
    {
        int t;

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

    internal static unsafe std.ft* blq(std.ft* c, std.ft* _Al)
    {
        return c;
    }

    internal static unsafe void bls(char* _Left, char* _Right)
    {
        *(short*)_Left = *(short*)_Right;
    }

    internal static unsafe std.ft* cbu(std.fh* c)
    {
        return (std.ft*)c;
    }

    internal static unsafe uint blt(std.dt* c)
    {
        return 2147483646U;
    }

    /// <summary>
    /// A count above 2147483647 goes to agm, which keeps count * 2 within uint; the largest allowed
    /// count gives 4294967294 bytes. Sizes of 4096 bytes or more go through arn, smaller nonzero
    /// sizes through new, and zero returns null. Example: 2048 characters is 4096 bytes and takes
    /// the arn path.
    /// </summary>
    internal static unsafe char* blu(std.ft* c, uint _Count)
    {
        if (_Count > 2147483647U)
        {
            agm();
        }

        uint t = _Count * 2U;

        void* @as;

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

    internal static unsafe uint blv(std.ft* A_0)
    {
        return 2147483647U;
    }

    internal static unsafe std.my* blz(std.my* c, sbyte _Ch)
    {
        *(sbyte*)c = _Ch;
        return c;
    }

    internal static unsafe std.el* bmc(std.el* _Ostr, std.ds* _Str)
    {
        sbyte* c;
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

    /// <summary>
    /// The larger address wins by unsigned comparison; on a tie _Left is returned.
    /// </summary>
    internal static unsafe sbyte** bmd(sbyte** _Left, sbyte** _Right)
    {
        sbyte** c;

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

    internal static unsafe std.ds* bmg(std.ds* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ft* bmj(std.ft* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte* bml(sbyte* _Val)
    {
        return _Val;
    }

    internal static unsafe void bmm(char** _Obj)
    {
    }

    internal static unsafe char* bmn(char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.fl* bmp(std.fl* _Val)
    {
        return _Val;
    }

    internal static unsafe void bmq(char** _Obj, char** c)
    {
        *(int*)_Obj = *(int*)c;
    }

    internal static unsafe std.fl* bmr(std.fl* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same guard as blu; returns the count shifted left by one as the byte size.
    /// </summary>
    internal static uint bms(uint _Count)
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

    /// <summary>
    /// A std string here is 24 bytes: inline text or a heap pointer in the first 16, length at 16,
    /// capacity at 20. Capacity 16 or more means the first word points to heap text; below that the
    /// text is inline. The writers below repeat this test.
    /// </summary>
    internal static unsafe sbyte* bmv(std.ds* c)
    {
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

    internal static unsafe std.fl._Bxty* bmw(std.fl._Bxty* c)
    {
        return c;
    }

    internal static unsafe std.ft* bmz(std.ft* _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** bna(char** _Val)
    {
        return _Val;
    }

    internal static unsafe char** bnb(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Clears the bit count (24, 28) and the buffer index (96), then loads the five standard SHA-1
    /// initial chaining values into words 4 to 20 in this order.
    /// </summary>
    internal static unsafe void bng(SHA1* c)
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
    /// Adds a chunk length to the 64-bit bit count, kept as a low word at 24 and a high word at 28.
    /// The length itself is stored as the buffer index at 96.
    /// </summary>
    internal static unsafe void bni(SHA1* c, int nDealDataLen)
    {
        *(int*)((long)c + 96L) = nDealDataLen;

        *(int*)((long)c + 24L) += nDealDataLen << 3;

        // An unsigned wrap of the low word means a carry into the high word. Example: low
        // 0xFFFFFFF8 plus 1 byte (8 bits) gives 0, which is below 8. The three top bits lost by
        // the shift are added to the high word next, so 0x20000000 bytes adds 0 to the low word
        // and 1 to the high word.
        if ((uint)(*(int*)((long)c + 24L)) < (uint)(nDealDataLen << 3))
            (*(int*)((long)c + 28L))++;
        *(int*)((long)c + 28L) += (int)((uint)nDealDataLen >> 29);
    }

    /// <summary>
    /// Pads the final SHA-1 block. It puts a 0x80 marker after the data and zero-fills the rest. It
    /// stores the 64-bit bit count big-endian in buffer bytes 56 to 63 (offsets 88 to 95), high
    /// word bytes 31 down to 28 first, then low word bytes 27 down to 24. A last bnj follows.
    /// Example: for a 3-byte tail the marker lands at 3, bytes 4 to 55 are zero and byte 95 holds
    /// 24.
    /// </summary>
    internal static unsafe void bnk(SHA1* c)
    {
        int t;
        int @as = *(int*)((long)c + 96L);

        // Above 55 there is no room for the marker plus the 8-byte count. This block is
        // zero-filled to 64 and processed, and the count goes into a further block.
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
            // This loop writes only if bnj has lowered the index at 96 below 56. Otherwise nothing
            // more is zeroed before the count is stored.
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

        bnj(c);
    }

    /// <summary>
    /// Rotates word left by bits and is valid for 0 to 31. With 0, C# masks the right shift of 32
    /// to 0, so the word comes back unchanged. Example: bits 1 on 0x80000001 gives 0x00000003.
    /// </summary>
    internal static unsafe uint bnl(SHA1* c, int bits, uint word)
    {
        return word >> 32 - bits | word << bits;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bnm(ELRILIAJson.ValueIteratorBase* c, ELRILIAJson.ValueIteratorBase* other)
    {
        return (byte)(!atj(c, other) ? 1 : 0) != 0;
    }

    internal static unsafe ELRILIAJson.ValueIterator* bnn(ELRILIAJson.ValueIterator* c)
    {
        atg((ELRILIAJson.ValueIteratorBase*)c);
        return c;
    }

    internal static unsafe ELRILIAJson.Value* bno(ELRILIAJson.ValueIterator* c)
    {
        return atf((ELRILIAJson.ValueIteratorBase*)c);
    }

    internal static unsafe int bnq(udbauth.AuthError* c)
    {
        return *(int*)c;
    }

    internal static unsafe int bny(udbauth.AuthBaseEvent* c)
    {
        return *(int*)c;
    }

    /// <summary>
    /// Copies inString into outString as ANSI text in the system code page. Null or empty input
    /// returns false and leaves outString untouched.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TranslateString(std.ds* outString, string inString)
    {
        if (null != inString && (int)inString.Length != 0)
        {
            // Length is counted in bytes up to the first NUL, so a multibyte code page can give
            // more bytes than inString.Length. An embedded NUL cuts the copy short: "\0a" copies
            // nothing yet returns true.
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

            // The HGlobal buffer is freed only after amd has copied from it.
            @as = new IntPtr((void*)c);
            Marshal.FreeHGlobal(@as);
            return true;
        }
        return false;
    }

    internal static unsafe udbauth.NextVerify* bqj(std.nz* c)
    {
        return (udbauth.NextVerify*)*(int*)c;
    }

    internal static unsafe udbauth.NextVerify* bqk(udbauth.NextVerify* _Ptr)
    {
        return _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bql(std.oa* c, std.oa* _Right)
    {
        return (byte)((byte)((*(int*)c == *(int*)_Right) ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    internal static unsafe udbauth.TimeoutEvent* bqm(std.ob* c)
    {
        return (udbauth.TimeoutEvent*)*(int*)c;
    }

    internal static unsafe udbauth.TimeoutEvent* bqn(std.ob* c)
    {
        return (udbauth.TimeoutEvent*)*(int*)c;
    }

    /// <summary>
    /// Destroys the event through bsf and frees it with its 144-byte size; null does nothing. The
    /// sizes here and in the deleters below must match the object size used at allocation.
    /// </summary>
    internal static unsafe void bqo(std.ob* c)
    {
        udbauth.TimeoutEvent* t = (udbauth.TimeoutEvent*)*(int*)c;

        if (null != t)
        {
            bsf(t);
            delete(t, 144U);
        }
    }

    internal static unsafe std.ob* bqp(std.ob* c, udbauth.TimeoutEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.KickOffEvent* bqq(std.oc* c)
    {
        return (udbauth.KickOffEvent*)*(int*)c;
    }

    /// <summary>
    /// Same for KickOffEvent, 168 bytes.
    /// </summary>
    internal static unsafe void bqr(std.oc* c)
    {
        udbauth.KickOffEvent* t = (udbauth.KickOffEvent*)*(int*)c;

        if (null != t)
        {
            bsg(t);
            delete(t, 168U);
        }
    }

    internal static unsafe std.oc* bqs(std.oc* c, udbauth.KickOffEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.SendSmsEvent* bqt(std.od* c)
    {
        return (udbauth.SendSmsEvent*)*(int*)c;
    }

    internal static unsafe udbauth.SendSmsEvent* bqu(std.od* c)
    {
        return (udbauth.SendSmsEvent*)*(int*)c;
    }

    /// <summary>
    /// Same for SendSmsEvent, 136 bytes.
    /// </summary>
    internal static unsafe void bqv(std.od* c)
    {
        udbauth.SendSmsEvent* t = (udbauth.SendSmsEvent*)*(int*)c;

        if (null != t)
        {
            bsh(t);
            delete(t, 136U);
        }
    }

    internal static unsafe std.od* bqw(std.od* c, udbauth.SendSmsEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.RegisterEvent* bqx(std.oe* c)
    {
        return (udbauth.RegisterEvent*)*(int*)c;
    }

    internal static unsafe udbauth.RegisterEvent* bqy(std.oe* c)
    {
        return (udbauth.RegisterEvent*)*(int*)c;
    }

    /// <summary>
    /// Same for RegisterEvent, 192 bytes.
    /// </summary>
    internal static unsafe void bqz(std.oe* c)
    {
        udbauth.RegisterEvent* t = (udbauth.RegisterEvent*)*(int*)c;

        if (null != t)
        {
            bsi(t);
            delete(t, 192U);
        }
    }

    internal static unsafe std.oe* bra(std.oe* c, udbauth.RegisterEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.AnonymousEvent* brb(std.of* c)
    {
        return (udbauth.AnonymousEvent*)*(int*)c;
    }

    internal static unsafe udbauth.AnonymousEvent* brc(std.of* c)
    {
        return (udbauth.AnonymousEvent*)*(int*)c;
    }

    /// <summary>
    /// Same for AnonymousEvent, 216 bytes.
    /// </summary>
    internal static unsafe void brd(std.of* c)
    {
        udbauth.AnonymousEvent* t = (udbauth.AnonymousEvent*)*(int*)c;

        if (null != t)
        {
            bsj(t);
            delete(t, 216U);
        }
    }

    internal static unsafe std.of* bre(std.of* c, udbauth.AnonymousEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    internal static unsafe udbauth.LoginEvent* brf(std.og* c)
    {
        return (udbauth.LoginEvent*)*(int*)c;
    }

    internal static unsafe udbauth.LoginEvent* brg(std.og* c)
    {
        return (udbauth.LoginEvent*)*(int*)c;
    }

    /// <summary>
    /// Same for LoginEvent, 544 bytes.
    /// </summary>
    internal static unsafe void brh(std.og* c)
    {
        udbauth.LoginEvent* t = (udbauth.LoginEvent*)*(int*)c;

        if (null != t)
        {
            bsk(t);
            delete(t, 544U);
        }
    }

    internal static unsafe std.og* bri(std.og* c, udbauth.LoginEvent* _Ptr)
    {
        *(int*)c = (int)_Ptr;
        return c;
    }

    /// <summary>
    /// Destroys each 148-byte YYUserInfo from begin to end, then sets end back to begin. The
    /// storage stays allocated.
    /// </summary>
    internal static unsafe void brj(std.oh* c)
    {
        udbauth.YYUserInfo* t;
        udbauth.YYUserInfo* @as = (udbauth.YYUserInfo*)*(int*)((long)c + 4);

        for (t = (udbauth.YYUserInfo*)*(int*)c; t != @as; t = (udbauth.YYUserInfo*)((long)t + 148L))
        {
            bpj(t);
        }
        *(int*)((long)c + 4) = *(int*)c;
    }

    internal static unsafe void brk(std.oh* c, udbauth.YYUserInfo* _Val)
    {
        brl(c, _Val);
    }

    /// <summary>
    /// While end differs from the capacity end at 8, the element is constructed in place and end
    /// moves by 148. A full vector goes to btg.
    /// </summary>
    internal static unsafe void brl(std.oh* c, udbauth.YYUserInfo* t)
    {
        udbauth.YYUserInfo** @as;
        uint by;
        std.oh* ch = (std.oh*)((long)c + 4);

        by = (uint)(*(int*)ch);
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

    /// <summary>
    /// No capacity check is made, so there must be room for one more 148-byte element.
    /// </summary>
    internal static unsafe void brm(std.oh* c, udbauth.YYUserInfo* t)
    {
        bpg(*(int*)((long)c + 4), t);
        *(int*)((long)c + 4) += 148;
    }

    internal static unsafe void brn(std.oh* c)
    {
        bsr(c);
    }

    /// <summary>
    /// All three pointers null is the empty vector with no storage.
    /// </summary>
    internal static unsafe std.oh* bro(std.oh* c)
    {
        *(int*)c = 0;
        *(int*)((long)c + 4L) = 0;
        *(int*)((long)c + 8L) = 0;
        return c;
    }

    /// <summary>
    /// Element count with a 112-byte stride. Begin and end must lie a multiple of 112 bytes apart.
    /// </summary>
    internal static unsafe uint brp(std.oi* c)
    {
        return (uint)((*(int*)((long)c + 4) - *(int*)c) / 112);
    }

    internal static unsafe std.nz* brq(std.oi* c, std.nz* t)
    {
        *(int*)t = *(int*)((long)c + 4);
        return t;
    }

    internal static unsafe std.nz* brr(std.oi* c, std.nz* t)
    {
        *(int*)t = *(int*)c;
        return t;
    }
}
