/*
 * Generates random operands for arithmetic drill questions. Each method draws numbers with Unity's
 * Random.Range, whose integer maximum is exclusive, and picks bounds so the answer stays in range.
 * It stores the operands in one group of properties (numA–C, multiplicationA–C or divisionA–C),
 * and the caller reads that group after the call. No method clears the other groups, so they keep
 * whatever an earlier call left.
 */
using UnityEngine;

//实例化具体的每一题
public class VolumeUtils 
{

	public int numA
	{
		get;
		set;
	}
	public int numB
	{
		get;
		set;
	}
	public int numC
	{
		get;
		set;
	}

	/// <summary>
	/// 不进位加
	/// </summary>
	public void DontCarryAdd()
	{
		//进位加两个随机数的个位和为不大于10
		int a = Random.Range(1, 9);
		int b = Random.Range(0, 9);

		//为a，b找到合适的范围
		int c = Random.Range(0, 9-a);
		// c goes up to 8-a, so the tens digits sum to at most 8. With a=3 and b=4, c is 0..5 and d
		// is 1..4, for example 34+52=86.
		int d = Random.Range(1, 9-b);
		numA = a * 10 + b;
		numB = c * 10 + d;
	}

	/// <summary>
	/// 进位加 
	/// </summary>
	public void CarryAdd()
	{
		int a = Random.Range(1, 8);
		int b = Random.Range(1, 10);

		int c = Random.Range(0, 9-a);
		// d is at least 10-b, so the units always carry. The tens digits sum to at most 8, so the
		// total stays below 100. For example 27+35=62.
		int d = Random.Range(10-b,10);
		numA = a*10+b;
		numB = c*10+d;

	}

	//不退位减
	public void DontAbdicateSubtract()
	{
		int a = Random.Range(1, 10);//第一个数的十位
		int b = Random.Range(1, 10);//第一个数的个位
		int c = Random.Range(0, a);//第二个数的十位
		int d = Random.Range(1, b);//第二个数的个位

		numA = a * 10 + b;
		numB = c * 10 + d;
	}

	//退位减
	public void AbdicateSubtract()
	{
		int a = Random.Range(1, 10);
		int b = Random.Range(0, 9);

		int c = Random.Range(0, a);
		// d is larger than b, so the units must borrow, and c<a keeps numA above numB. For example
		// 52-37.
		int d = Random.Range(b+1, 10);
		numA = a*10+b;
		numB = c*10+d;

	}

	#region 不进位加与不退位减
	//连加
	public void MyEvenAdd()
	{
		//和不超过100
		int a = Random.Range(11, 60);
		int b = Random.Range(11, 30);

		// The exclusive bound keeps a+b+c at most 99. With a=59 and b=29, c can only be 2..11.
		int c = Random.Range(2, 100-b-a);

		numA = a;
		numB = b;
		numC = c;
	}

	//连减
	public void MyEvenSub()
	{
		int a = Random.Range(11, 60);
		int b = Random.Range(11, 30);
		// c is at least a+b+1, and it becomes the first number, so numA-numB-numC is at least 1.
		// With a=20 and b=15, c is 36..98.
		int c = Random.Range(a+b+1, 99);
		numA = c;
		numB = b;//numB > numA-numB-numC
		numC = a;
	}

	//混合第一种情况：先加后减
	public void IntroduceAHybrid_I()
	{
		int a = Random.Range(11, 49);
		int b = Random.Range(11, 49);
		// c stays below a+b, so a+b-c is at least 1.
		int c = Random.Range(11, a+b);
		numA = a;
		numB = b;
		numC = c;
	}

	//混合第二种：先减后加
	public void IntroduceAHybrid_II()
	{
		int a = Random.Range(50, 100);
		int b = Random.Range(11, a);

		// This keeps a-b+c at most 99. The widest gap is a-b=88, which still leaves c=11.
		int c = Random.Range(11, 100-(a-b));

		numA = a;
		numB = b;
		numC = c;
	}

	//第三种情况，a-(b-c)
	public void AddAndSubParenthesis_I()
	{
		int c = Random.Range(11, 30);
		int b = Random.Range(c, 100);
	
		// a is at least b-c, so a-(b-c) is never negative.
		int a = Random.Range(b - c, 100);

		numA = a;
		numB = b;
		numC = c;
	}

	public void UnitPractice()
	{
	}
	#endregion

	#region //乘法的相关计算
	//数必须是在30以内否则会使得一位数和二位数的积会出现逻辑错误人教版05-06册下60页例7有原因
	public int multiplicationA
	{
		get;
		set;
	}
	public int multiplicationB
	{
		get;
		set;
	}
	public int multiplicationC
	{
		get;
		set;
	}

	//一级点乘练习，就口算5*6=30以内其他都是形式不同而已
	public void MultiplicationOne()
	{
		multiplicationA = Random.Range(1, 6);
		multiplicationB = Random.Range(1, 6);
	}
	//一级点乘 + - 运算
	public void MultiplicationAndAddOne()
	{
		multiplicationA = Random.Range(1, 6);
		multiplicationB = Random.Range(1, 6);
		multiplicationC = Random.Range(1, 50);
	}
	public void MultiplicationAndSubOne()
	{
		multiplicationA = Random.Range(1, 6);
		multiplicationB = Random.Range(1, 6);
		//0<b<30
		//0<c<100
		//减的时候要满足 a*b-c>0 所以a必须小于30
		multiplicationC = Random.Range(1, 100);
	}
		
	//6-9乘法
	public void MultiplicationTwo()
	{
		//0<a<=9的二位数和一位数的任意数
		//0<a<=5 0<b<=5回到乘法I
		multiplicationA = Random.Range(7, 10);
		multiplicationB = Random.Range(1, 10);
	}
	//6-9乘法加减法
	public void MultiplicationAndAddTwo()
	{
		//0<b
		//0<c<100
		multiplicationA = Random.Range(7, 10);
		multiplicationB = Random.Range(1, 10);
		// This keeps the product plus c at most 99. With the largest product, 81, c is 1..18.
		multiplicationC = Random.Range(1, (100-(multiplicationA*multiplicationB)));
	}
	//6-9乘法减法
	public void MultiplicationAndSubTwo()
	{
		//0<b
		//0<c<100
		multiplicationA = Random.Range(7, 10);
		multiplicationB = Random.Range(1, 10);
		multiplicationC = Random.Range(1, 100);
	}

	#endregion

	#region 除法名称

	public int divisionA{get;set;}
	public int divisionB{ get; set;}
	public int divisionC { get; set;}

	//一级点乘练习，就口算5*6=30以内其他都是形式不同而已
	//数的范围在2-5之间，2-9之间
	public void UseMultiplicationGetValueOne()
	{
		int a = Random.Range(2, 6);
		int b = Random.Range(2, 5);

		// The dividend is built as a product, so dividing by divisionB gives b with no remainder.
		divisionA = a * b;
		divisionB = a;
	}
	public void UseMultiplicationGetValueTwo()
	{
		// a is 7..9 and b is 2..8, since the upper bounds are exclusive.
		int a = Random.Range(7, 10);
		int b = Random.Range(2, 9);

		divisionA = a * b;
		divisionB = a;
	}

	#endregion

	#region 除法和混合运算
	public void MulAndDiv_1()
	{
		//a*b*c<100
		int a = Random.Range(2, 10);
		int b = Random.Range(2, 10);
		int c;
		// c is capped at 99/(a*b) and at 9, so a*b*c stays at most 99. For example a=2, b=3 allows
		// c up to 9, while a=7, b=8 forces c=1.
		int tmpC = Mathf.Min(99 / (a * b), 9) + 1;
		c = Random.Range(1, tmpC);

		//得到运算式
		divisionA = a;
		divisionB = b;
		divisionC = c;
	}

	public void MulAndDiv_2()
	{
		int a = Random.Range(2, 10);
		int b = Random.Range(2, 10);
		int c;
		int tmpC = Mathf.Min(99 / (a * b), 9) + 1;
		c = Random.Range(1, tmpC);
		//先计算乘法后计算除法,即被除数放于开始
		divisionA = a*b*c;
		divisionB = b;
		divisionC = c;
	}

	//除法第二种情况，考虑运用积不变性质，也可以放在第一种情况里面考虑
	public void MulAndDiv_3()
	{
		//要求除法计算无余数且被除数为整数
		int a = Random.Range(2, 10);
		int b = Random.Range(1, 10);

		// This picks the smallest c from 2 to 9 that divides a*b. The loop always stops by c=a,
		// since a is at least 2. For example a=3, b=5 gives c=3.
		for (int c = 2; c < 10; c++)
		{
			if ((a * b) % c == 0)
			{
				divisionA = a;
				divisionB = b;
				divisionC = c;
				break;
			}
		}
	}

	public void MulAndDiv_4()
	{
		int a = Random.Range(2, 10);
		int b = Random.Range(2, 10);
		int c = Random.Range(2, 10);
		divisionA = a * b;
		divisionB = b;
		divisionC = c;
	}
	#endregion

	#region 乘加乘减除加除减 则省略说明了，加括号算式也省略

	//积加
	public void MulAndAdd()
	{
		int a = Random.Range(2, 10);
		int b = Random.Range(2, 10);
		// This keeps the product plus c at most 99.
		int c = Random.Range(5, 100 - (a * b));
		divisionA = a;
		divisionB = b;
		divisionC = c;
	}

	//积减,乘法不减
	public void MulAndSub_1()
	{
		int a = Random.Range(2, 10);
		int b = Random.Range(2, 10);
		// c < a*b keeps a*b - c positive; with a*b=4 the lower bound drops to 3.
		int c = Random.Range(Mathf.Min(5, a*b - 1), a*b);
		divisionA = a;
		divisionB = b;
		divisionC = c;
	}

	public void MulAndSub_2()
	{
		int a = Random.Range(2, 10);
		int b = Random.Range(2, 10);
		// c is at least the product of the other two stored values.
		int c = Random.Range(a * b, 100);

		divisionA = c;
		divisionB = b;
		divisionC = a;
	}

	//商加
	public void DivAndAdd()
	{
		int a = Random.Range(2, 10);
		int b = Random.Range(3, 10);
		// The quotient is a, and a+c stays at most 99.
		int c = Random.Range(1, 100 - a);
		//商与被除数，所以除数不为1
		divisionA = a * b;
		divisionB = b;
		divisionC = c;
	}

	//商减，先做除再做加减要注意 a/b-c
	public void DivAndSub_1()
	{
		int a = Random.Range(2, 10);
		int b = Random.Range(2, 10);
		// c is below the quotient a, so a-c is at least 1.
		int c = Random.Range(1, a);
		divisionA = a * b;
		divisionB = b;
		divisionC = c;
	}

	public void DivAndSub_2()
	{
		int a = Random.Range(2, 10);
		int b = Random.Range(2, 10);
		// The dividend a*b divides exactly by b into a, and c is at least a.
		int c = Random.Range(a, 100);
		divisionA = c;
		divisionB = a * b;
		divisionC = b;
	}
	#endregion


	#region 括号算式
	public void MulAndParentheses_1()
	{
		//减法没有负数，所以要求一定要减去数小
		int a = Random.Range(2, 10);
		int c = Random.Range(10, 100);
		// b is 1 to 9 below c, and c is stored in divisionB, so divisionB-divisionC is a positive
		// single digit.
		int b = Random.Range(c - 9, c);
		divisionA = a;
		divisionB = c;
		divisionC = b;
	}

	public void DivAndParentheses_2()
	{
		//减法没有负数，所以要求一定要减去数小
		int c = Random.Range(2, 10);
		int d = Random.Range(2, 10);
		int a = Random.Range((c*d)+1, 100);
		// divisionA-divisionB equals c*d, so it divides exactly by divisionC.
		int b = a-(c*d);
		divisionA = a;
		divisionB = b;
		divisionC = c;
	}

	public void DivMulAndParentheses_3()
	{
		int c = Random.Range(2, 10);
		//减法没有负数，所以要求一定要减去数小
		int a = Random.Range(10, 100);
		int b = Random.Range(a-9, a);
		// a-b is 1 to 9, so divisionA divides exactly by divisionB-divisionC and gives c.
		divisionA = (a-b)*c;
		divisionB = a;
		divisionC = b;
	}

	public void DivMulAndParentheses_4()
	{
		int c = Random.Range(2, 10);
		//减法没有负数，所以要求一定要减去数小
		int b = Random.Range(2, 6);
		// b+a stays at most 9, and divisionA is that sum times c.
		int a = Random.Range(2,10-b);
		divisionA = (b+a)*c;
		divisionB = b;
		divisionC = a;
	}
	#endregion

	#region 有余数除法
	public void DivAddRemainder()
	{
		//余÷商=被除数
		int divisionA;
		int divisionB = Random.Range(3, 10);
		int divisionC = Random.Range(3, 10);
		//模糊化,但可能不常用
		int tmpDivC = Random.Range(1, divisionB);
		divisionA = divisionB * divisionC+tmpDivC;
		this.divisionA = divisionA;
		this.divisionB = divisionB;
		this.divisionC = divisionC;
	}
	#endregion


	#region 万以内加法和减法
	public void TenThousandAdd()
	{
		int a = Random.Range(1, 99);
		// The sum of hundreds is at most 99, so the total is at most 9900.
		int b = Random.Range(1, (100 - a));
		divisionA = a*100;
		divisionB = b*100;
	}

	public void TenThousandSub()
	{
		int a = Random.Range(5, 100);
		// b is below a, so the difference is a positive multiple of 100.
		int b = Random.Range(1, a);
		divisionA = a*100;
		divisionB = b*100;
	}
	#endregion
}
