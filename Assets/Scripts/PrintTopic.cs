/*
 * Builds a batch of arithmetic exercises as one string of formatted expressions. CreateTopicInfo
 * makes a fresh VolumeUtils and, once per exercise, sends the topic number to
 * CallTheCorrespondingMethod, which routes it to a generator. Each generator calls a VolumeUtils
 * method to fill its numA/numB/numC, multiplication* or division* properties and then formats
 * those values into the shared topic field. The unit-comparison generators write topic directly
 * from Random.Range without VolumeUtils. Mixed sets, unit tests and exams choose among the
 * single-form generators with Random.Range, sometimes through two levels of choice.
 */
using UnityEngine;
using GameDevWare.Dynamic.Expressions;
//输出生成考题
public class PrintTopic
{
    /// <summary>
    /// Reset by each call to CreateTopicInfo, which then appends its exercises.
    /// </summary>
    private string topics;
    /// <summary>
    /// Holds the text of the latest exercise. Every generator overwrites it, and CreateTopicInfo
    /// reads it right after each dispatch. CreateTopicInfo does not reset it, so it keeps its value
    /// across batches.
    /// </summary>
    private string topic;
    /// <summary>
    /// The generators read its properties immediately after calling one of its methods, so each
    /// formatting line depends on the call just before it.
    /// </summary>
    private VolumeUtils add;
   
    /// <summary>
    /// Creates the topic info.
    /// </summary>
    /// <param name="index">传入生成算式的选题编号.</param>
    /// <param name="num">生成多少道题.</param>
    public string CreateTopicInfo(int index, int num)
	{
        // A new instance for each batch, so property values from an earlier batch are not reused.
        add = new VolumeUtils();
        topics = "";
        //创建相应体系的训练题 传入生成题目编号和生成数量
		for (int i = 0; i < num; i++)
		{
            // If a handler writes nothing (unknown index or unmatched case), the previous
            // topic is appended again. Before the first write it is null and adds only the
            // ';'.
            CallTheCorrespondingMethod(index);
            // Each exercise ends with ';', including the last, so a split on ';' leaves a trailing
            // empty entry.
            topics += topic + ";";
		}
        // For example, index 0 with num 2 could return "23 + 14 =;51 - 20 =;".
        return topics;
	}

    /// <summary>
    /// 调用者传入的标号，调用相应的生成体系训练题
    /// 调用对应的计算类
    /// </summary>
	private void CallTheCorrespondingMethod(int titleIndex) 
	{
		// Topic numbers are grouped by tens: 0–7 addition and subtraction, 10–12 and 20–22 the two
		// multiplication levels, 30–31 unit comparisons, 40–41 division, 50–54 mixed operations
		// and 100–105 further sets. Numbers not listed reach default.
		switch (titleIndex)
		{
            case 0://不进位加法
                DontAddAndSub();
                break;
            case 1://进位加法
                AddAndSub();
                break;
            case 2://不退位减法
                DontAbdicateSub();
                break;
            case 3://退位减法
                AbdicateSub();
                break;
            case 4://连加连减
                EvenAddAndSub();
                break;
            case 5://加减混合
                IntroduceAHybrid();
                break;
            case 6://带括号加减
                MyAddAndSubParenthesis();
                break;
            case 7://不进位不退位练习
                DanYuanLianxi();
                break;
            case 10://一级乘法
                Multiplication_I();
                break;
            case 11:
                Multiplication_AddAndSub();
                break;
            case 12:
                ChengFaDanYuanLianXi_1();
                break;
            case 20://二级乘法
                Multiplication_II();
                break;
            case 21:
                Multiplication_II_AddAndSub();
                break;
            case 22:
                ChengFaDanYuanLianXi_2();
                break;
		    case 30://本地区
                MetersAndCentimeters();
		        break;
		    case 31://本地区
                HoursAndMinutes();
		        break;
		    case 40:
                Division_II();
		        break;
		    case 41://合并为一题
		        // An even split between the 2–5 and 7–8 division sets.
		        if (Random.Range(0, 2) > 0)
		        {
		            Division_I();
		        }
		        else
		        {
		            Division_II();
		        }
		        break;
		    case 50:
                JiaJianHunHe();
		        break;
		    case 51:
                ChengChuHunHe();
		        break;
		    case 52:
                ChengChuJiaJian();
		        break;
		    case 53:
                KuoHaoHunHe();
		        break;
		    case 54:
                HunHeYunSuan();
		        break;
		    case 100:
                FinalExamOne();
		        break;
		    case 101:
                Division_I();
		        break;
		    case 102:
                Remainder();
		        break;
		    case 103:
                TenThousand();
		        break;
		    case 104:
                KilogramsAndGrams();
		        break;
		    case 105:
                FinalExamTwo();
		        break;
		    default:
				break;
		}
	}

	//本地区专用题型
	//输出kg 和 g的
	private void KilogramsAndGrams()
	{
        //千克1-10；克0-1000
        int kilograms = Random.Range(2,10);
		// Shifts the grams by up to ±500 in steps of 100, so both sides can be equal, e.g. 3 and
		// 3000.
		int grams = kilograms * 1000 + Random.Range(-5, 6) * 100;//合乎比较大小题目

		// Random.Range(1,3) returns 1 or 2, matching the two cases, so the default is never
		// reached.
		switch (Random.Range(1, 3))
		{
			// The "(    )" gap is where the comparison is filled in. Case 1 puts grams on the left
			// and case 2 puts kilograms on the left.
			case 1:
				topic = grams+"克(    )"+kilograms+"千克";
				break;
			case 2:
				topic = kilograms+"千克(    )"+grams+"克";
				break;
			default:
				break;
		}
	}
	//1-9 1-100的比较大小
	private void MetersAndCentimeters()
	{
		// Meters are 1..9 and centimeters 1..99, so the meter side is always the larger, since one
		// meter already exceeds 99 centimeters.
		int meters = Random.Range(1, 10);//米
		int centimeters = Random.Range(1, 100);//厘米
		switch (Random.Range(1, 3))
		{
			case 1:
				topic = meters+"米(    )"+centimeters+"厘米";
				break;
			case 2:
				topic = centimeters+"厘米(    )"+meters+"米";
				break;
			default:
				break;
		}
	}

	//输出H时M分和M分 
	//1-4时0-55分随机
	//0-100分
	private void HoursAndMinutes()
	{
		int hours = Random.Range(1, 4);
		// Minutes are 5..25 in steps of 5 and the hours 1..3, because the upper bounds are
		// exclusive.
		int minutes = 5 * Random.Range(1, 6);
		// The mixed side is 65..205 minutes, for example 1时5分 is 65, and otherMinutes is 1..99.
		// Either side can be the larger one, and both can be equal.
		int otherMinutes = Random.Range(1, 100);
		switch (Random.Range(1, 3))
		{
			case 1:
				topic = hours+"时"+minutes+"分(    )"+otherMinutes+"分";
				break;
			case 2:
				topic = otherMinutes+"分(    )"+hours+"时"+minutes+"分";
				break;
			default:
				break;
		}
	}

	#region 调用相应方法

	//不进位加
	private void DontAddAndSub()
	{
        add.DontCarryAdd();
        // Every generator formats the same way: operands separated by spaced operators and ending
        // with " =". No result is included.
        topic = add.numA+" + "+add.numB+" =";
	}

	//进位加法
	private void AddAndSub()
	{
        add.CarryAdd();
        topic = add.numA+" + "+add.numB+" =";
	}

	//不退位减
	private void DontAbdicateSub()
	{
        add.DontAbdicateSubtract();
        topic = add.numA+" - "+add.numB+" =";
	}

	//退位减
	private void AbdicateSub()
	{
        add.AbdicateSubtract();
        topic = add.numA+" - "+add.numB+" =";
	}

	//混合加减
	private void EvenAddAndSub()
	{
        // Range(0, 2) yields 0 or 1, so subtraction and addition chains are equally likely.
        switch (Random.Range(0, 2))
		{
			case 0:
				EvenSub();
				break;
			case 1:
				EvenAdd();
				break;
			default:
				break;
		}
	}

	//连加
	private void EvenAdd()
	{
        // For example, a=30 and b=20 allow c in 2..49, giving "30 + 20 + 40 =".
        add.MyEvenAdd();
        topic = add.numA+" + "+add.numB+" + "+add.numC+" =";
	}

	//连减
	private void EvenSub()
	{
        // For example, a=20 and b=15 put c in 36..98, which is shown first: "60 - 15 - 20 =" gives
        // 25.
        add.MyEvenSub();
        topic = add.numA+" - "+add.numB+" - "+add.numC+" =";
	}

	//混合加减
	private void IntroduceAHybrid()
	{
        switch (Random.Range(0, 2))
		{
			case 0:
				Introduce_2();
				break;
			case 1:
				Introduce_1();
				break;
			default:
				break;
		}
	}

	//加减混合第一种
	private void Introduce_1()
	{
        // For example, a=30 and b=25 allow c in 11..54, giving "30 + 25 - 40 =", which is 15.
        add.IntroduceAHybrid_I();
        topic = add.numA+" + "+add.numB+" - "+add.numC+" =";
	}

	//加减混合第二种
	private void Introduce_2()
	{
        // For example, a=70 and b=30 allow c in 11..59, giving "70 - 30 + 50 =", which is 90.
        add.IntroduceAHybrid_II();
        topic = add.numA+" - "+add.numB+" + "+add.numC+" =";
	}

	//加减混合第三种
	private void MyAddAndSubParenthesis()
	{
		// Each of the three bracket forms has a one-in-three chance.
		switch (Random.Range(0, 3))
		{
			case 0:
				Parenthesis_1();
				break;
			case 1:
				Parenthesis_2();
				break;
			case 2:
				Parenthesis_3();
				break;
			default:
				break;
		}
	}

	//第三种情况情况1
	private void Parenthesis_1()
	{
		//连减
        add.MyEvenSub();
        // The values come from MyEvenSub, so a - (b + c) stays positive.
        topic = add.numA+" - ("+add.numB+" + "+add.numC+" ) =";
	}

	private void Parenthesis_2()
	{
        // For example, c=20 and b=50 put a in 30..99, giving "40 - ( 50 - 20 ) =", which is 10.
        add.AddAndSubParenthesis_I();
        topic = add.numA+" - ( "+add.numB+" - "+add.numC+" ) =";
	}

	private void Parenthesis_3()
	{
        add.IntroduceAHybrid_II();
        // Reorders the IntroduceAHybrid_II values so the bracket a-b is non-negative and the sum
        // stays under 100.
        topic = add.numC+" + ( "+add.numA+" - "+add.numB+" ) =";
	}

	//不进位不退位单元练习
	private void DanYuanLianxi()
	{
		// Range(1, 12) yields 1..11, one for each case. Each single-form generator of topics 0–6
		// gets an equal one-in-eleven share.
		switch (Random.Range(1, 12))
		{
			case 1:
				DontAddAndSub();
				break;
			case 2:
				AddAndSub();
				break;
			case 3:
				DontAbdicateSub();
				break;
			case 4:
				AbdicateSub();
				break;
			case 5:
				EvenAdd();
				break;
			case 6:
				EvenSub();
				break;
			case 7:
				Introduce_1();
				break;
			case 8:
				Introduce_2();
				break;
			case 9:
				Parenthesis_1();
				break;
			case 10:
				Parenthesis_2();
				break;
			case 11:
				Parenthesis_3();
				break;
			default:
				break;
		}
	}

	//一级乘法
	private void Multiplication_I()
	{
        // MultiplicationOne draws both factors from 1..5, so products stay at 25 or below.
        add.MultiplicationOne();
        topic = add.multiplicationA+" × "+add.multiplicationB+" =";
	}

	//加法与减法便是变相强化乘法九九表，没有什么特别的意义，除非计算加法或者减法时遇到乘法计算
	private void Multiplication_AddAndSub()
	{
		switch (Random.Range(0, 2))
		{
			case 0:
				MultiplicationAddAndSub_2();
				break;
			case 1:
				MultiplicationAddAndSub_1();
				break;
			default:
				break;
		}
	}

	//推演运算
	private void MultiplicationAddAndSub_1()
	{
        // The product is at most 25 and the addend is 1..49, so the sum is at most 74.
        add.MultiplicationAndAddOne();
        topic = add.multiplicationA+" × "+add.multiplicationB+" + "+add.multiplicationC+" =";
	}

	private void MultiplicationAddAndSub_2()
	{
        // The addend is 1..99 and the product at most 25. The larger value goes first, for example
        // A=4, B=5, C=12 gives 12 < 20 and so "4 × 5 - 12 =".
        add.MultiplicationAndSubOne();
		//减一定是被减数大于减数
		if (add.multiplicationC >= add.multiplicationB * add.multiplicationA)
		{
            topic = add.multiplicationC+" - "+add.multiplicationA+" × "+add.multiplicationB+" =";
		}else
		{
            topic = add.multiplicationA+" × "+add.multiplicationB+" - "+add.multiplicationC+" =";
		}
	}

	private void ChengFaDanYuanLianXi_1()
	{
		// Range(1, 4) yields 1..3, an equal choice among the three first-level forms.
		switch (Random.Range(1, 4))
		{
			case 1:
				Multiplication_I();
				break;
			case 2:
				MultiplicationAddAndSub_1();
				break;
			case 3:
				MultiplicationAddAndSub_2();
				break;
			default:
				break;
		}
	}

	//6~9乘法
	private void Multiplication_II()
	{
        add.MultiplicationTwo();
        topic = add.multiplicationA+" × "+add.multiplicationB+" =";
	}

	private void Multiplication_II_AddAndSub()
	{ 
		// There is no default, and none is needed: Range(0, 2) only yields 0 or 1.
		switch (Random.Range(0, 2))
		{
			case 0:
				MultiplicationII_AddAndSub_2();
				break;
			case 1:
				MultiplicationII_AddAndSub_1();
				break;
		}
	}

	private void MultiplicationII_AddAndSub_1()
	{
        add.MultiplicationAndAddTwo();
        topic = add.multiplicationA+" × "+add.multiplicationB+" + "+add.multiplicationC+" =";
	}
	private void MultiplicationII_AddAndSub_2()
	{
        // Same ordering rule with factors 7..9. For example, A=9, B=9, C=50 gives 50 < 81, so "9 ×
        // 9 - 50 =".
        add.MultiplicationAndSubTwo();
		//减一定是被减数大于减数
		if (add.multiplicationC >= add.multiplicationB * add.multiplicationA)
		{
		    topic = add.multiplicationC+" - "+add.multiplicationA+" × "+add.multiplicationB+" =";
		}else
		{
            topic = add.multiplicationA+" × "+add.multiplicationB+" - "+add.multiplicationC+" =";
		}
	}

	private void ChengFaDanYuanLianXi_2()
	{
		switch (Random.Range(1, 4))
		{
			case 1:
				Multiplication_II();
				break;
			case 2:
				MultiplicationII_AddAndSub_1();
				break;
			case 3:
				MultiplicationII_AddAndSub_2();
				break;
			default:
				break;
		}
	}

    /// <summary>
    /// The final exam one.
    /// </summary>
	private void FinalExamOne()
	{
		// The range 1..17 covers every case.
		switch (Random.Range(1, 18    ))
		{
			// Cases 1–11 repeat the DanYuanLianxi set and cases 12–17 add the two multiplication
			// levels, so each form has a one-in-seventeen chance.
			case 1:
				DontAddAndSub();
				break;
			case 2:
				AddAndSub();
				break;
			case 3:
				DontAbdicateSub();
				break;
			case 4:
				AbdicateSub();
				break;
			case 5:
				EvenAdd();
				break;
			case 6:
				EvenSub();
				break;
			case 7:
				Introduce_1();
				break;
			case 8:
				Introduce_2();
				break;
			case 9:
				Parenthesis_1();
				break;
			case 10:
				Parenthesis_2();
				break;
			case 11:
				Parenthesis_3();
				break;
			case 12:
				Multiplication_I();
				break;
			case 13:
				MultiplicationAddAndSub_1();
				break;
			case 14:
				MultiplicationAddAndSub_2();
				break;
			case 15:
				Multiplication_II();
				break;
			case 16:
				MultiplicationII_AddAndSub_1();
				break;
			case 17:
				MultiplicationII_AddAndSub_2();
				break;
		}
	}

	#region 除法
	private void Division_I()
	{
		// In one of three draws a multiplication is shown instead, so the set is not purely
		// division.
		if (Random.Range(1, 4) == 1)//模糊化
		{
			Multiplication_I();
		}else
		{
            // The dividend is a*b and the divisor a, so the quotient is b. For example, a=3 and
            // b=4 give "12 ÷ 3 =".
            add.UseMultiplicationGetValueOne();
            topic = add.divisionA+" ÷ "+add.divisionB+" =";
		}
	}

	private void Division_II()
	{
		if (Random.Range(1, 4) == 1)//模糊化
		{
			Multiplication_II();
		}else
		{
            // For example, a=8 and b=6 give "48 ÷ 8 =", whose quotient is 6.
            add.UseMultiplicationGetValueTwo();
            topic = add.divisionA+" ÷ "+add.divisionB+" =";
		}
	}
	#endregion


	//加减混合
	private void JiaJianHunHe()
	{
		// The chances multiply through the nested choice. For example, Introduce_1 is picked with
		// probability 1/3 × 1/2 = 1/6.
		switch (Random.Range(1, 4))
		{
			case 1:
				EvenAddAndSub();
				break;
			case 2:
				IntroduceAHybrid();
				break;
			case 3:
				MyAddAndSubParenthesis();
				break;
			default:
				break;
		}
	}

	private void ChengChuHunHe()
	{
		// Range(1, 5) yields 1..4, one for each of the four multiply/divide forms.
		switch (Random.Range(1, 5))
		{
			case 1:
				add.MulAndDiv_1();
				topic = add.divisionA+" × "+add.divisionB+" × "+add.divisionC+" =";
				break;
			case 2:
                // The dividend is a*b*c, so dividing by b and then c leaves a. For example, a=3,
                // b=4, c=2 gives "24 ÷ 4 ÷ 2 =", which is 3.
                add.MulAndDiv_2();
                topic = add.divisionA+" ÷ "+add.divisionB+" ÷ "+add.divisionC+" =";
				break;
			case 3:
                // The divisor is a value in 2..9 that divides a*b, so a × b ÷ c is whole. For
                // example, 6 × 5 ÷ 2 = 15.
                add.MulAndDiv_3();
                topic = add.divisionA+" × "+add.divisionB+" ÷ "+add.divisionC+" =";
				break;
			case 4:
                // The product a*b is divided by b first, so the result is a×c. For example, "42 ÷
                // 7 × 3 =" is 18.
                add.MulAndDiv_4();
                topic = add.divisionA+" ÷ "+add.divisionB+" × "+add.divisionC+" =";
				break;
			default:
				break;
		}
	}

	private void ChengChuJiaJian()
	{
		// Range(1, 7) yields 1..6, choosing among the six forms that mix × or ÷ with + or -.
		switch (Random.Range(1, 7))
		{
			case 1:
				add.MulAndAdd();
				topic = add.divisionA+" × "+add.divisionB+" + "+add.divisionC+" =";
				break;
			case 2:
                // For example, a=3 and b=4 put c in 5..11, giving "3 × 4 - 7 =".
                add.MulAndSub_1();
                topic = add.divisionA+" × "+add.divisionB+" - "+add.divisionC+" =";
				break;
			case 3:
                add.MulAndSub_2();
                topic = add.divisionA+" - "+add.divisionB+" × "+add.divisionC+" =";
				break;
			case 4:
                add.DivAndAdd();//商与被除数，所以除数不为1
                topic = add.divisionA+" ÷ "+add.divisionB+" + "+add.divisionC+" =";
				break;
			case 5:
                // The dividend is a*b, so the quotient is a and the result a - c is positive. For
                // example, "15 ÷ 3 - 2 =" is 3.
                add.DivAndSub_1();
                topic = add.divisionA+" ÷ "+add.divisionB+" - "+add.divisionC+" =";
				break;
			case 6:
                add.DivAndSub_2();
                topic = add.divisionA+" - "+add.divisionB+" ÷ "+add.divisionC+" =";
				break;
			default:
				break;
		}
	}

	//括号混合
	private void KuoHaoHunHe()
	{
		// Range(1, 5) yields 1..4, choosing among the four bracket forms.
		switch (Random.Range(1, 5))
		{
			case 1:
				add.MulAndParentheses_1();
                topic = add.divisionA+" × ( "+add.divisionB+" - "+add.divisionC+" ) =";
				break;
			case 2:
                add.DivAndParentheses_2();
                // The bracket equals c*d, so the quotient is d. For example, c=3, d=4, a=20 gives
                // b=8 and "( 20 - 8) ÷ 3 =", which is 4.
                topic = "( "+add.divisionA+" - "+add.divisionB+") ÷ "+add.divisionC+" =";
				break;
			case 3:
                add.DivMulAndParentheses_3();
                // The bracket a - b is 1..9 and the dividend is that times c. For example, c=6,
                // a=45, b=41 gives "24 ÷ ( 45 - 41 ) =", which is 6.
                topic = add.divisionA+" ÷ ( "+add.divisionB+" - "+add.divisionC+" ) =";
				break;
			case 4:
                add.DivMulAndParentheses_4();
                // The dividend is (b + a)*c, so the answer is c. For example, b=3, a=4, c=5 gives
                // "35 ÷ ( 3 + 4) =", which is 5.
                topic = add.divisionA+" ÷ ( "+add.divisionB+" + "+add.divisionC+") =";
				break;
			default:
				break;
		}
	}

	//混合运算
	private void HunHeYunSuan()
	{
		// Each of the four mixed families is picked with probability one in four, and each then
		// makes its own choice of form.
		switch (Random.Range(1, 5))
		{
			case 1:
				JiaJianHunHe();
				break;
			case 2:
				ChengChuHunHe();
				break;
			case 3:
				ChengChuJiaJian();
				break;
			case 4:
				KuoHaoHunHe();
				break;
			default:
				break;
		}
	}

	//余数
	private void Remainder()
	{
		//余÷商=被除数
        add.DivAddRemainder();
        
        // Only the quotient is shown; the remainder is what the learner fills in.
        topic = add.divisionA+" ÷ "+add.divisionB+" = "+add.divisionC+"......";
	}

	//万以内加法减法
	private void TenThousand()
	{
		// Range(1, 3) yields 1 or 2, so addition and subtraction are equally likely.
		if(Random.Range(1, 3)==1)
		{
            // Both operands are whole hundreds. For example, a=12 and b=35 give "1200 + 3500 =".
            add.TenThousandAdd();
		    topic = add.divisionA+" + "+add.divisionB+" =";
		}
		else
		{
            // For example, a=75 and b=23 give "7500 - 2300 =".
            add.TenThousandSub();
		    topic = add.divisionA+" - "+add.divisionB+" =";
		    // Debug.Log writes every subtraction exercise to the Unity log.
		    Debug.Log("add.divisionB ="+add.divisionB);
		}
	}

	//期末卷所有方法集中
	private void FinalExamTwo()
	{
		// Range(1, 8 + 1) yields 1..8, one for each of the eight families, several of which nest
		// further choices.
		switch (Random.Range(1, 9))
		{
			case 1:
				Division_I();
				break;
			case 2:
				Division_II();
				break;
			case 3:
				JiaJianHunHe();
				break;
			case 4:
				ChengChuHunHe();
				break;
			case 5:
				ChengChuJiaJian();
				break;
			case 6:
				KuoHaoHunHe();
				break;
			case 7:
				Remainder();
				break;
			case 8:
				TenThousand();
				break;
			default:
				break;
		}
	}
    #endregion
}
