// Relief: embosses the input, the difference of two diagonal neighbours on a mid-gray ground.
sampler2D input : register(s0);

float4 main(float2 uv : TEXCOORD) : COLOR
{
    float4 color = tex2D(input, uv);
    float3 relief = 0.5 + (tex2D(input, uv - 0.002).rgb - tex2D(input, uv + 0.002).rgb) * 4;
    color.rgb = dot(relief, float3(0.3, 0.59, 0.11)) * color.a;
    return color;
}
