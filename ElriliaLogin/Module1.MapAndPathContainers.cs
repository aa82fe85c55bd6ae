using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe std.ka* axk(std.ka* c)
	{
		*(int*)c = 0;
		return c;
	}

	/// <summary>
	/// The count at offset 4 starts at 0 and the head node comes from bch, so the new tree is
	/// empty.
	/// </summary>
	internal static unsafe std.kg* axl(std.kg* c)
	{
		{
			*(int*)c = 0;
			var arg0 = (std.kr*)c;
			*(int*)((int)c + 4) = 0;
			*(int*)c = (int)bch(arg0);
			return c;
		}
	}

	internal static unsafe std.jz* axn(std.kb* c, std.jz* t, ELRILIAJson.Value.CZString* _Keyval)
	{
		*(int*)t = (int)bbf(c, _Keyval);
		return t;
	}


	/// <summary>
	/// Empties the tree. It frees every node under the root held at offset 4 of the head, then
	/// relinks the head to itself as bch does and sets the count to 0. The head node itself stays
	/// allocated.
	/// </summary>
	internal static unsafe void axo(std.kb* c)
	{
		std.kn* t;
		std.kn* arg0;

		std.kn* @as = (std.kn*)*(int*)c;
		arg0 = @as;
		t = (std.kn*)*(int*)((int)arg0 + 4);
		// In an empty tree the root slot holds the head, whose offset-13 byte is nonzero, so the
		// loop is skipped.
		if (*(sbyte*)((int)t + 13) == 0)
		{
			var arg1 = (std.ko*)c;
			var arg2 = (std.kr*)c;
			std.kn* by;
			do
			{
				bbg(arg1, arg2, (std.kn*)*(int*)((int)t + 8));
				by = t;
				t = (std.kn*)*(int*)t;
				arg2 = (std.kr*)c;
				bci(arg2, by);
			}
			while (*(sbyte*)((int)t + 13) == 0);
		}
		*(int*)((int)arg0 + 4) = (int)@as;
		*(int*)arg0 = (int)@as;
		*(int*)((int)arg0 + 8) = (int)@as;
		*(int*)((int)c + 4) = 0;
	}

	/// <summary>
	/// Returns true when the count at offset 4 is 0. The value -1 in an sbyte is nonzero, so it
	/// reads as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool axq(std.kb* c)
	{
		sbyte arg0 = (sbyte)((*(int*)((int)c + 4) == 0) ? -1 : 0);
		return arg0 != 0;
	}


	internal static unsafe uint axr(std.kb* c)
	{
		return (uint)*(int*)((int)c + 4);
	}

	internal static unsafe std.jz* axs(std.kb* c, std.jz* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}

	internal static unsafe void axu(std.kb* c)
	{
		bbj((std.ko*)c, (std.kr*)c);
	}
	internal static unsafe std.kl* axv(std.km* c, std.kl* t)
	{
		*(int*)t = *(int*)((int)c + 4);
		return t;
	}

	internal static unsafe std.kl* axw(std.km* c, std.kl* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}

	internal static unsafe void axx(std.km* c, ELRILIAJson.PathArgument* _Val)
	{
		axy(c, _Val);
	}

	/// <summary>
	/// Appends one PathArgument. When the used end at offset 4 has not reached offset 8, cbr builds
	/// the copy in place and the end moves by 32 bytes, one element. Otherwise the work goes to bbp
	/// with the old end as the position.
	/// </summary>
	internal static unsafe void axy(std.km* c, ELRILIAJson.PathArgument* t)
	{
		std.km* @as = (std.km*)((int)c + 4);
		uint arg0 = (uint)(*(int*)@as);
		if ((int)arg0 != *(int*)((int)c + 8))
		{
			ELRILIAJson.PathArgument** arg1 = (ELRILIAJson.PathArgument**)@as;
			cbr(*arg1, t);
			*(int*)arg1 = *(int*)arg1 + 32;
		}
		else
		{
			bbp(c, arg0, t);
		}
	}

	internal static unsafe void cbh(std.km* c, ELRILIAJson.PathArgument* _Val)
	{
		aya(c, _Val);
	}

	/// <summary>
	/// Works the same way as axy, building with awj and falling back to bbs.
	/// </summary>
	internal static unsafe void aya(std.km* c, ELRILIAJson.PathArgument* t)
	{
		std.km* @as = (std.km*)((int)c + 4);
		uint arg0 = (uint)(*(int*)@as);
		if ((int)arg0 != *(int*)((int)c + 8))
		{
			ELRILIAJson.PathArgument** arg1 = (ELRILIAJson.PathArgument**)@as;
			awj(*arg1, t);
			*(int*)arg1 = *(int*)arg1 + 32;
		}
		else
		{
			bbs(c, arg0, t);
		}
	}

	/// <summary>
	/// Appends without any check against offset 8. Callers must already know there is room for one
	/// more 32-byte element.
	/// </summary>
	internal static unsafe void ayb(std.km* c, ELRILIAJson.PathArgument* t)
	{
		std.km* arg0 = (std.km*)((int)c + 4);
		var arg1 = *(ELRILIAJson.PathArgument**)arg0;
		awj(arg1, t);
		*(int*)arg0 = *(int*)arg0 + 32;
	}

	internal static unsafe void ayc(std.km* c)
	{
		azi(c);
	}

	internal static unsafe std.km* ayd(std.km* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	internal static unsafe std.kk* aye(std.kj* c, std.kk* t)
	{
		*(int*)t = *(int*)((int)c + 4);
		return t;
	}

	internal static unsafe std.kk* ayf(std.kj* c, std.kk* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}

	internal static unsafe void ayg(std.kj* c, ELRILIAJson.PathArgument** _Val)
	{
		ayh(c, _Val);
	}

	internal static unsafe void ayj(std.kj* c)
	{
		azl(c);
	}

	internal static unsafe std.kj* ayk(std.kj* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	internal static unsafe std.jz* atd(std.jz* c, std.kn* A_0, std.ko* A_1)
	{
		*(int*)c = (int)A_0;
		return c;
	}

	internal static unsafe std.jy* ate(std.jy* c, std.kn* A_0, std.ko* A_1)
	{
		*(int*)c = (int)A_0;
		return c;
	}

	internal static unsafe std.kh* ayl(std.kh* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool aym(std.kl* c, std.kl* _Right)
	{
		sbyte arg0 = (sbyte)((*(int*)c == *(int*)_Right) ? -1 : 0);
		return arg0 != 0;
	}

	internal static unsafe std.kl* ayn(std.kl* c, ELRILIAJson.PathArgument* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)c = (int)_Parg;
		return c;
	}

	internal static unsafe void ayo(std.kk* c, std.kk* _Right)
	{

	}

	internal static unsafe std.kk* ayp(std.kk* c, ELRILIAJson.PathArgument** _Parg, std._Container_base0* _Pvector)
	{
		*(int*)c = (int)_Parg;
		return c;
	}

	internal static unsafe std.kq* ayq(std.ki* c)
	{
		return (std.kq*)c;
	}

	internal static unsafe void ayr(std.ki* c, std.ds* _First, std.ds* _Last)
	{
	}



	internal static unsafe uint ayu(std.ki* c)
	{
		// Returns the capacity in 24-byte elements, measured from offset 0 to offset 8.
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) / 24);
		return arg0;
	}


	/// <summary>
	/// Returns the largest count for 24-byte elements, which matches the limit in azt.
	/// </summary>
	internal static unsafe uint ayv(std.ki* c)
	{
		return (uint)178956970;
	}

	/// <summary>
	/// Moves the three pointers from _Right into c, then zeroes _Right so that only c refers to the
	/// storage. The zeroing must come after the copy.
	/// </summary>
	internal static unsafe void ayx(std.ki* c, std.ki* _Right, std.ak __unnamed001)
	{
		*(int*)c = *(int*)_Right;
		*(int*)((int)c + 4) = *(int*)((int)_Right + 4);
		*(int*)((int)c + 8) = *(int*)((int)_Right + 8);
		*(int*)_Right = 0;
		*(int*)((int)_Right + 4) = 0;
		*(int*)((int)_Right + 8) = 0;
	}

	internal static unsafe std.ka* axk(std.ka* c, std.kn* _Pnode, std.ko* _Plist)
	{
		*(int*)c = (int)_Pnode;
		return c;
	}

	internal static unsafe void aza(std.ko* c, std.kn* _Ptr)
	{
	}

	internal static unsafe std.ko* azb(std.kb* c)
	{
		return (std.ko*)c;
	}
	internal static unsafe std.ko* cbj(std.kb* c)
	{
		return (std.ko*)c;
	}
	internal static unsafe std.kr* azc(std.kb* c)
	{
		return (std.kr*)c;
	}

	internal static unsafe std.kr* cbk(std.kb* c)
	{
		return (std.kr*)c;
	}

	/// <summary>
	/// Sets up an empty tree the same way as axl.
	/// </summary>
	internal static unsafe std.kb* aze(std.kb* c, std.ks* _Parg)
	{
		{
			*(int*)c = 0;
			var arg1 = (std.kr*)c;
			*(int*)((int)c + 4) = 0;
			*(int*)c = (int)bch(arg1);
			return c;
		}
	}


	internal static unsafe std.kr* azf(std.kr* c, std.kr* _Al)
	{

		return c;
	}

	internal static unsafe std.ku* azg(std.km* c)
	{
		return (std.ku*)c;
	}

	internal static unsafe void azh(std.km* c, ELRILIAJson.PathArgument* _First, ELRILIAJson.PathArgument* _Last)
	{
	}

	internal static unsafe std.kv* azj(std.kj* c)
	{
		return (std.kv*)c;
	}

	internal static unsafe void azk(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last)
	{
	}

	internal static unsafe void azm(std.kl* c, std.kl* _Right)
	{
	}

	internal static unsafe std.kq* azn(std.kw* c)
	{
		return (std.kq*)c;
	}

	/// <summary>
	/// Performs the same move as ayx for std.kx.
	/// </summary>
	internal static unsafe void azo(std.kx* c, std.kx* _Right)
	{
		*(int*)c = *(int*)_Right;
		*(int*)((int)c + 4) = *(int*)((int)_Right + 4);
		*(int*)((int)c + 8) = *(int*)((int)_Right + 8);
		*(int*)_Right = 0;
		*(int*)((int)_Right + 4) = 0;
		*(int*)((int)_Right + 8) = 0;
	}

	internal static unsafe std.kq* cbi(std.ki* c)
	{
		return (std.kq*)c;
	}

	internal static unsafe void azr(std.ki* c, std.ds* _First, std.ds* _Last, std.ds* _Dest)
	{
		std.kq* arg0 = (std.kq*)c;
		bcl(_First, _Last, _Dest, arg0);
	}


	internal static unsafe uint azs(std.kq* A_0)
	{
		return (uint)178956970;
	}

	/// <summary>
	/// Uses the same scheme as bdd for 24-byte elements. Here 178956970 * 24 = 4294967280 is the
	/// largest size below 2^32.
	/// </summary>
	internal static unsafe std.ds* azt(std.kq* c, uint _Count)
	{
		if (_Count > 178956970)
		{
			agm();
		}
		uint t = unchecked(_Count * 24);

		var arg0 = t;
		void* @as;
		if (t >= 4096)
		{
			@as = arn(arg0);
		}
		else if (t != 0)
		{
			@as = @new(arg0);
		}
		else
		{
			@as = (void*)0;
		}
		return (std.ds*)@as;
	}

	/// <summary>
	/// Returns true when the two iterators hold different node pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool azv(std.ka* c, std.ka* _Right)
	{
		sbyte arg0 = (sbyte)((*(int*)c == *(int*)_Right) ? -1 : 0);
		return arg0 == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool azw(std.ka* c, std.ka* _Right)
	{
		sbyte arg0 = (sbyte)((*(int*)c == *(int*)_Right) ? -1 : 0);
		return arg0 != 0;
	}

	internal static unsafe std.kr* azx(std.kz* c)
	{
		return (std.kr*)c;
	}

	internal static unsafe std.kr* cbo(std.kz* c)
	{
		return (std.kr*)c;
	}



	/// <summary>
	/// Replaces the head pointer with a fresh head from bch. The old head is not freed here.
	/// </summary>
	internal static unsafe void baa(std.kb* c)
	{
		var arg0 = (std.kr*)c;
		*(int*)c = (int)bch(arg0);
	}


	internal static unsafe std.ku* bac(std.lb* c)
	{
		return (std.ku*)c;
	}

	internal static unsafe std.kv* baf(std.lc* c)
	{
		return (std.kv*)c;
	}

	internal static unsafe void bag(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last)
	{
	}

	internal static unsafe std.la* bai(std.la* c, std.kn* A_0, std.ko* A_1)
	{
		*(int*)c = (int)A_0;
		return c;
	}

	internal static unsafe std.kq* cbn(std.kw* c)
	{
		return (std.kq*)c;
	}

	internal static unsafe void baj(std.ki* c, std.ds* _First, std.ds* _Last, std.ds* _Dest, std.ak __unnamed003)
	{
		std.kq* arg0 = (std.kq*)c;
		bcl(_First, _Last, _Dest, arg0);
	}
	internal static unsafe void ban(sbyte** _Left, sbyte** _Right)
	{
		sbyte* c = (sbyte*)*(int*)_Left;
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)c;
	}

	internal static unsafe void bao(uint* _Left, uint* _Right)
	{
		var arg2 = (uint)*(int*)_Left;
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)arg2;
	}

	internal static unsafe std.ds* baw(std.ds* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ds* bax(std.ds* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void bay(std.kq* __unnamed000, std.ds* _Ptr, std.ds* c)
	{
		can(_Ptr, c);
	}
	internal static unsafe std.kq* bba(std.kq* _Arg)
	{
		return _Arg;
	}


	internal static unsafe std.kw* bbb(std.kw* c, std._One_then_variadic_args_t __unnamed000, std.kq* _Val1)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}


	internal static unsafe std.kw* bbc(std.kw* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Frees the subtree under _Rootnode. It recurses only into the child at offset 8 and follows
	/// the child at offset 0 in the loop, so recursion depth grows only with chains through offset
	/// 8. Passing the head node frees nothing.
	/// </summary>
	internal static unsafe void bbg(std.ko* c, std.kr* _Al, std.kn* _Rootnode)
	{
		if (*(sbyte*)((int)_Rootnode + 13) == 0)
		{
			do
			{
				bbg(c, _Al, (std.kn*)*(int*)((int)_Rootnode + 8));
				std.kn* t = _Rootnode;
				// The next pointer must be read before bci frees the node, because the node's
				// memory is gone after that call.
				_Rootnode = (std.kn*)*(int*)_Rootnode;
				bci(_Al, t);
			}
			while (*(sbyte*)((int)_Rootnode + 13) == 0);
		}
	}
	internal static unsafe std.ka* bbi(std.ka* _It)
	{
		return _It;
	}
	internal static unsafe std.lf* bbk(std.lf* _Val)
	{
		return _Val;
	}
	internal static unsafe ELRILIAJson.PathArgument* bbl(ELRILIAJson.PathArgument* _Arg)
	{
		return _Arg;
	}
	internal static unsafe ELRILIAJson.PathArgument* bbm(ELRILIAJson.PathArgument* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.PathArgument* bbn(ELRILIAJson.PathArgument* _Ptr)
	{
		return _Ptr;
	}
	internal static unsafe ELRILIAJson.PathArgument* bbq(ELRILIAJson.PathArgument* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void bbr(std.ku* __unnamed000, ELRILIAJson.PathArgument* _Ptr, ELRILIAJson.PathArgument* c)
	{
		awj(_Ptr, c);
	}


	internal static unsafe std.lb* bbt(std.lb* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	internal static unsafe std.lh* bbu(std.lh* _Val)
	{
		return _Val;
	}


	internal static unsafe ELRILIAJson.PathArgument** bbv(ELRILIAJson.PathArgument** _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.PathArgument** bbw(ELRILIAJson.PathArgument** _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.PathArgument** bbx(ELRILIAJson.PathArgument** _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void bby(std.kv* __unnamed000, ELRILIAJson.PathArgument** _Ptr, ELRILIAJson.PathArgument** c)
	{
		*(int*)_Ptr = *(int*)c;
	}


	internal static unsafe std.lc* bca(std.lc* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}
	internal static unsafe std.kh* bcb(std.kh* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ko* bcc(std.ko* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ko* bcd(std.ko* _Val)
	{
		return _Val;
	}

	internal static unsafe std.lj* bce(std.lj* c, std._One_then_variadic_args_t __unnamed000, std.ks* _Val1, std._Zero_then_variadic_args_t* t)
	{
		std._Zero_then_variadic_args_t @as = *t;
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}
	/// <summary>
	/// Returns the byte size of _Count 24-byte elements. It applies the same cap as azt, so the
	/// product cannot wrap.
	/// </summary>
	internal static uint bcg(uint _Count)
	{
		if (_Count > 178956970)
		{
			agm();
		}
		return unchecked(_Count * 24);
	}


	/// <summary>
	/// Builds the head node of an empty tree. It is one 40-byte node from bdd whose three pointer
	/// slots point at itself, with the bytes at offsets 12 and 13 both set to 1. Walks stop at a
	/// node with a nonzero byte at offset 13, so this node ends every descent.
	/// </summary>
	internal static unsafe std.kn* bch(std.kr* _Al)
	{
		var arg0 = bdd(_Al, 1);

		std.kn* c = arg0;
		*(int*)c = (int)c;
		*(int*)((int)c + 4) = (int)c;
		*(int*)((int)c + 8) = (int)c;
		*(sbyte*)((int)c + 12) = 1;
		*(sbyte*)((int)c + 13) = 1;
		return c;
	}

	/// <summary>
	/// Destroys the value stored at offset 16 before returning the node's memory. The size given to
	/// delete must stay 40 to match the per-node size used by bdd.
	/// </summary>
	internal static unsafe void bci(std.kr* _Al, std.kn* _Ptr)
	{
		bfl((std.kh*)((int)_Ptr + 16), 0u);
		void* c;
		uint t = 40u; var arg0 = (uint)(t);
		c = (void*)_Ptr;
		delete(c, arg0);
	}

	internal static unsafe void bck(ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, std.kv* _Al)
	{
	}

	internal static unsafe std.ds* bcm(std.ds** _It)
	{
		return (std.ds*)*(int*)_It;
	}

	internal static unsafe void bcn(sbyte* _Left, sbyte* _Right)
	{
		sbyte c = *_Left;
		*_Left = *_Right;
		*_Right = c;
	}


	/// <summary>
	/// Copies the current position at offset 4 into offset 0 and returns it. Afterwards the range
	/// between the two slots is empty.
	/// </summary>
	internal static unsafe std.ds* bco(std.lk* c)
	{
		var arg1 = *(int*)((int)c + 4);
		var arg0 = arg1;
		*(int*)c = arg1;
		return (std.ds*)arg0;
	}

	/// <summary>
	/// Both the start and the current position begin at _Dest. The allocator pointer is kept at
	/// offset 8.
	/// </summary>
	internal static unsafe std.lk* bcq(std.lk* c, std.ds* _Dest, std.kq* _Al_)
	{
		*(int*)c = (int)_Dest;
		*(int*)((int)c + 4) = (int)_Dest;
		*(int*)((int)c + 8) = (int)_Al_;
		return c;
	}

	internal static unsafe void bcr(std.ll* c)
	{
		uint arg0 = (uint)(*(int*)((int)c + 4));
		if (arg0 != 0)
		{
			bbj(arg0, *(int*)c);
		}
	}

	internal static unsafe void bcs(std.ll* c)
	{
		*(int*)((int)c + 4) = 0;
	}

	internal static unsafe std.kx* bcu(std.kx* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}


	/// <summary>
	/// Picks the new capacity when growing: the current capacity plus half of it, or _Newsize when
	/// that is larger. With a capacity of 10, a request for 11 gets 15 and a request for 20 gets
	/// 20. A capacity of 0 yields exactly _Newsize. If adding half would pass 178956970, the cap
	/// itself is returned even when _Newsize is larger.
	/// </summary>
	internal static unsafe uint bcv(std.ki* c, uint _Newsize)
	{
		// Capacity is measured from offset 0 to the pointer at offset 8, so how many elements are
		// in use does not change it.
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) / 24);
		uint @as = unchecked(arg0 >> 1);
		// The check is written as a subtraction so that it cannot overflow itself. capacity > max
		// - capacity/2 means capacity * 1.5 would exceed the max.
		if (arg0 > unchecked((uint)((uint)178956970 - @as)))
		{
			return 178956970;
		}
		uint by = unchecked(@as + arg0);
		uint ch;
		if (by >= _Newsize)
		{
			ch = by;
		}
		else
		{
			ch = _Newsize;
		}
		return ch;
	}

	internal static unsafe std.ds* bcw(std.ki* c, std.ds* _First, std.ds* _Last, std.ds* _Dest)
	{
		std.kq* arg0 = (std.kq*)c;
		return bcl(_First, _Last, _Dest, arg0);
	}

	internal static unsafe std.kq* bcx(std.kq* c)
	{
		return c;
	}
	internal static unsafe std.la* bcy(std.jz* c, std.la* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bcz(std.ks* c, ELRILIAJson.Value.CZString* _Left, ELRILIAJson.Value.CZString* _Right)
	{
		return atz(_Left, _Right);
	}

	internal static unsafe std.ks* bda(std.kb* c)
	{
		return (std.ks*)c;
	}

	internal static unsafe std.ks* bdb(std.kb* c, std.ks* t)
	{
		return t;
	}

	internal static unsafe std.ka* bdc(std.kb* c, std.ka* t)
	{
		*(int*)t = *(int*)c;
		return t;
	}


	/// <summary>
	/// Allocates _Count 40-byte nodes. 107374182 is the largest count whose byte size fits in 32
	/// bits (107374182 * 40 = 4294967280). Larger counts go to agm before the multiply could wrap.
	/// </summary>
	internal static unsafe std.kn* bdd(std.kr* c, uint _Count)
	{
		if (_Count > 107374182)
		{
			agm();
		}
		uint t = unchecked(_Count * 40);
		var arg0 = t;

		void* @as;
		// Requests of 4096 bytes or more go through arn and smaller ones through new. A zero-byte
		// request returns null without allocating.
		if (t >= 4096)
		{
			@as = arn(arg0);
		}
		else if (t != 0)
		{
			@as = @new(arg0);
		}
		else
		{
			@as = (void*)0;
		}
		return (std.kn*)@as;
	}


	internal static unsafe std.lf* bde(std.lf* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}
	/// <summary>
	/// Applies the same growth rule as bcv to 32-byte elements, capped at 134217727.
	/// </summary>
	internal static unsafe uint bdh(std.km* c, uint _Newsize)
	{
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) >> 5);
		uint @as = unchecked(arg0 >> 1);
		if (arg0 > unchecked((uint)((uint)134217727 - @as)))
		{
			return 134217727;
		}
		uint by = unchecked(@as + arg0);
		uint ch;
		if (by >= _Newsize)
		{
			ch = by;
		}
		else
		{
			ch = _Newsize;
		}
		return ch;
	}

	internal static unsafe void bdi(std.km* c, ELRILIAJson.PathArgument* _First, ELRILIAJson.PathArgument* _Last, ELRILIAJson.PathArgument* _Dest)
	{
		std.ku* arg0 = (std.ku*)c;
		bff(_First, _Last, _Dest, arg0);
	}

	internal static unsafe ELRILIAJson.PathArgument* bdj(std.km* c, ELRILIAJson.PathArgument* _First, ELRILIAJson.PathArgument* _Last, ELRILIAJson.PathArgument* _Dest)
	{
		std.ku* arg0 = (std.ku*)c;
		return bff(_First, _Last, _Dest, arg0);
	}

	internal static unsafe uint bdk(std.km* c)
	{
		return (uint)134217727;
	}


	/// <summary>
	/// Uses the same scheme for 32-byte PathArgument elements: 134217727 * 32 = 4294967264.
	/// </summary>
	internal static unsafe ELRILIAJson.PathArgument* bdl(std.ku* c, uint _Count)
	{
		if (_Count > 134217727)
		{
			agm();
		}
		uint t = unchecked(_Count * 32);

		var arg0 = t;
		void* @as;
		if (t >= 4096)
		{
			@as = arn(arg0);
		}
		else if (t != 0)
		{
			@as = @new(arg0);
		}
		else
		{
			@as = (void*)0;
		}
		return (ELRILIAJson.PathArgument*)@as;
	}


	internal static unsafe std.ku* bdm(std.ku* c)
	{
		return c;
	}

	internal static unsafe std.lh* bdn(std.lh* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		*(int*)((int)c + 8) = 0;
		return c;
	}

	/// <summary>
	/// Applies the same growth rule to 4-byte pointers, capped at 1073741823.
	/// </summary>
	internal static unsafe uint bdq(std.kj* c, uint _Newsize)
	{
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) >> 2);
		uint @as = unchecked(arg0 >> 1);
		if (arg0 > unchecked((uint)((uint)1073741823 - @as)))
		{
			return 1073741823;
		}
		uint by = unchecked(@as + arg0);
		uint ch;
		if (by >= _Newsize)
		{
			ch = by;
		}
		else
		{
			ch = _Newsize;
		}
		return ch;
	}

	internal static unsafe void bdr(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest)
	{
		uint arg0 = unchecked((uint)((int)_Last - (int)_First));
		memmove(_Dest, _First, arg0);
	}

	/// <summary>
	/// Copies the pointer range with memmove, so source and destination may overlap. It returns the
	/// end of the written range: copying 3 pointers (12 bytes) gives _Dest + 12.
	/// </summary>
	internal static unsafe ELRILIAJson.PathArgument** bds(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest)
	{
		var t = (int)_Last - (int)_First;
		var arg0 = (uint)t;
		memmove(_Dest, _First, arg0);
		// (t >> 2) * 4 drops any stray bytes, so the result stays on a whole-pointer boundary.
		return (ELRILIAJson.PathArgument**)((t >> 2) * 4 + (int)_Dest);
	}

	internal static unsafe uint bdt(std.kj* c)
	{
		return (uint)1073741823;
	}


	/// <summary>
	/// Uses the same scheme for 4-byte pointers: 1073741823 * 4 = 4294967292.
	/// </summary>
	internal static unsafe ELRILIAJson.PathArgument** bdu(std.kv* c, uint _Count)
	{
		if (_Count > 1073741823)
		{
			agm();
		}
		uint t = unchecked(_Count * 4);

		var arg0 = t;
		void* @as;
		if (t >= 4096)
		{
			@as = arn(arg0);
		}
		else if (t != 0)
		{
			@as = @new(arg0);
		}
		else
		{
			@as = (void*)0;
		}
		return (ELRILIAJson.PathArgument**)@as;
	}


	internal static unsafe std.kv* bdv(std.kv* c)
	{
		return c;
	}

	internal static unsafe std.ks* bdw(std.lj* c)
	{
		return (std.ks*)c;
	}
	internal static unsafe std.ku* cbl(std.km* c)
	{
		return (std.ku*)c;
	}
	internal static unsafe void bdx(std.km* c, ELRILIAJson.PathArgument* _First, ELRILIAJson.PathArgument* _Last, ELRILIAJson.PathArgument* _Dest, std.ak __unnamed003)
	{
		std.ku* arg0 = (std.ku*)c;
		bff(_First, _Last, _Dest, arg0);
	}


	/// <summary>
	/// Returns the capacity in 32-byte elements; the byte distance &gt;&gt; 5 divides by 32.
	/// </summary>
	internal static unsafe uint bdy(std.km* c)
	{
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) >> 5);
		return arg0;
	}


	internal static unsafe uint bdz(std.ku* A_0)
	{
		return (uint)134217727;
	}
	internal static unsafe std.kv* cbm(std.kj* c)
	{
		return (std.kv*)c;
	}

	internal static unsafe void bea(std.kj* c, ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest, std.ak __unnamed003)
	{
		uint arg0 = unchecked((uint)((int)_Last - (int)_First));
		memmove(_Dest, _First, arg0);
	}


	/// <summary>
	/// Returns the capacity in pointers; the byte distance &gt;&gt; 2 divides by 4.
	/// </summary>
	internal static unsafe uint beb(std.kj* c)
	{
		uint arg0 = (uint)((*(int*)((int)c + 8) - *(int*)c) >> 2);
		return arg0;
	}

	internal static unsafe uint bec(std.kv* A_0)
	{
		return (uint)1073741823;
	}
	internal static unsafe std.ku* cbp(std.lb* c)
	{
		return (std.ku*)c;
	}
	internal static unsafe std.kv* cbq(std.lc* c)
	{
		return (std.kv*)c;
	}

	internal static unsafe std.kz* bed(std.kz* c, std._Zero_then_variadic_args_t A_0)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}

	internal static unsafe sbyte** bee(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe uint* bef(uint* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.Value.ValueHolder* beg(ELRILIAJson.Value.ValueHolder* _Arg)
	{
		return _Arg;
	}
	internal static unsafe ELRILIAJson.Value.CZString* bej(std.kh* _Val)
	{
		return (ELRILIAJson.Value.CZString*)_Val;
	}
	internal static unsafe std.ld* bek(std.ld* c, std.kn** _Val1, std.kn** _Val2)
	{
		*(int*)c = *(int*)_Val1;
		*(int*)((int)c + 4) = *(int*)_Val2;
		return c;
	}
	internal static unsafe ELRILIAJson.Value.CZString* bel(ELRILIAJson.Value.CZString* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.Value* bem(ELRILIAJson.Value* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.kh* ben(std.kh* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.kq* bep(std.kq* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.kr* beq(std.kr* _Arg)
	{
		return _Arg;
	}
	internal static unsafe std.lj* ber(std.lj* c, std._One_then_variadic_args_t __unnamed000, std.ks* _Val1, std._One_then_variadic_args_t* t, std.kr* @as)
	{
		std._One_then_variadic_args_t by = *t;
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}

	/// <summary>
	/// Returns true only when _Bound is not the head node (its byte 13 is 0) and atz(_Keyval, key
	/// at offset 16) is false. For the head node the result is always false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool bet(std.kb* c, std.kn* _Bound, ELRILIAJson.Value.CZString* _Keyval)
	{

		int t;
		if (*(sbyte*)((int)_Bound + 13) == 0 && !atz(_Keyval, (ELRILIAJson.Value.CZString*)((int)_Bound + 16)))
		{
			t = 1;
		}
		else
		{
			t = 0;
		}
		return t != 0;
	}

	/// <summary>
	/// Stores *_New_val into *_Val and returns the previous value.
	/// </summary>
	internal static unsafe std.kn* beu(std.kn** _Val, std.kn** _New_val)
	{
		std.kn* c = (std.kn*)*(int*)_Val;
		*(int*)_Val = *(int*)_New_val;
		return c;
	}

	internal static unsafe void bev(std.ka* _First, std.ka* _Last)
	{
	}

	/// <summary>
	/// Unlike bci, this releases the 40 bytes without destroying the value at offset 16. It suits
	/// only nodes whose value was never built or has already been destroyed.
	/// </summary>
	internal static unsafe void bew(std.kr* _Al, std.kn* _Ptr)
	{
		void* c;
		uint t = 40u; var arg0 = (uint)(t);
		c = (void*)_Ptr;
		delete(c, arg0);
	}

	internal static unsafe std.ks* bex(std.ks* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std._Zero_then_variadic_args_t* bey(std._Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void bfa(std.kn** _Obj, std.kn** c)
	{
		*(int*)_Obj = *(int*)c;
	}

	internal static unsafe void bfb(std.kr* __unnamed000, std.kh* _Ptr)
	{
		bfl(_Ptr, 0u);
	}

	/// <summary>
	/// Builds one 24-byte element at the current position with can. The position advances only
	/// after can returns.
	/// </summary>
	internal static unsafe void bfd(std.lk* c, std.ds* t)
	{
		var arg0 = (std.ds*)*(int*)((int)c + 4);
		can(arg0, t);
		*(int*)((int)c + 4) = *(int*)((int)c + 4) + 24;
	}

	internal static unsafe sbyte* bfe(sbyte* _Arg)
	{
		return _Arg;
	}

	internal static unsafe ELRILIAJson.PathArgument* bfg(ELRILIAJson.PathArgument** _It)
	{
		return (ELRILIAJson.PathArgument*)*(int*)_It;
	}



	/// <summary>
	/// Returns the byte size of 32-byte elements, capped as in bdl.
	/// </summary>
	internal static uint bfh(uint _Count)
	{
		if (_Count > 134217727)
		{
			agm();
		}
		return unchecked(_Count * 32);
	}


	internal static unsafe ELRILIAJson.PathArgument** bfi(ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest, std.kv* _Al)
	{
		var t = (int)_Last - (int)_First;
		var arg0 = (uint)t;
		memmove(_Dest, _First, arg0);
		return (ELRILIAJson.PathArgument**)((t >> 2) * 4 + (int)_Dest);
	}

	internal static unsafe ELRILIAJson.PathArgument** bfj(ELRILIAJson.PathArgument*** _It)
	{
		return (ELRILIAJson.PathArgument**)*(int*)_It;
	}
	/// <summary>
	/// Does the same as bco, for 32-byte elements.
	/// </summary>
	internal static unsafe ELRILIAJson.PathArgument* bfn(std.ln* c)
	{
		var arg1 = *(int*)((int)c + 4);
		var arg0 = arg1;
		*(int*)c = arg1;
		return (ELRILIAJson.PathArgument*)arg0;
	}

	internal static unsafe std.ln* bfp(std.ln* c, ELRILIAJson.PathArgument* _Dest, std.ku* _Al_)
	{
		*(int*)c = (int)_Dest;
		*(int*)((int)c + 4) = (int)_Dest;
		*(int*)((int)c + 8) = (int)_Al_;
		return c;
	}

	internal static unsafe std.ko* bfq(std.ko* c)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}

	internal static unsafe std.kr* bfs(std.kr* c)
	{
		return c;
	}
	internal static unsafe std.kz* bft(std.kz* c, std._One_then_variadic_args_t __unnamed000, std.kr* _Val1)
	{
		*(int*)c = 0;
		*(int*)((int)c + 4) = 0;
		return c;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bfu(std.ka _First1, std.ka _Last1, std.ka _First2, std.ka _Last2, std.kc _Pred)
	{
		std.ke t; std.ka arg0; std.ka arg1; std.ka arg2; std.kc arg3;

		std.ka cp = _First1;
		arg0 = _Last1;
		arg1 = _First2;
		arg2 = _Last2;
		arg3 = _Pred;
		return bgw(cp, arg0, arg1, arg2, arg3, t);
	}

	internal static unsafe std.ke* bfv(std.ke* c, std.ka* A_0, std.ka* A_1, std.kc* A_2)
	{
		return c;
	}

	internal static unsafe std.ka* bfx(std.ka* _It)
	{
		return _It;
	}

	internal static unsafe std.ka* bfz(std.ka* _It, std._Distance_unknown _Off)
	{
		return _It;
	}

	internal static unsafe std.kn** bga(std.kn** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ks* bgc(std.ks* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std._One_then_variadic_args_t* bgd(std._One_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void bgf(std.kn** _Obj)
	{
	}

	internal static unsafe std.kn** bgg(std.kn** _Val)
	{
		return _Val;
	}

	internal static unsafe std.kn** bgh(std.kn** _Arg)
	{
		return _Arg;
	}




	/// <summary>
	/// Returns _Dest plus the raw byte count, without the rounding to whole pointers done in bds.
	/// </summary>
	internal static unsafe ELRILIAJson.PathArgument** bgj(ELRILIAJson.PathArgument** _First, ELRILIAJson.PathArgument** _Last, ELRILIAJson.PathArgument** _Dest)
	{

		uint t = unchecked((uint)((int)_Last - (int)_First));
		memmove(_Dest, _First, t);
		return (ELRILIAJson.PathArgument**)((int)t + (int)_Dest);
	}

	/// <summary>
	/// Hands back the node at offset 4 and clears the slot, so this holder no longer refers to that
	/// node.
	/// </summary>
	internal static unsafe std.kn* bgl(std.lp* c)
	{
		std.kn* arg1 = (std.kn*)*(int*)((int)c + 4);
		std.kn* arg0 = arg1;
		*(int*)((int)c + 4) = 0;
		return arg0;
	}
}
